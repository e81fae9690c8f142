/*
 * Shows a bill of materials for the root of a parent CAD document's tree as a grid, in a flat or
 * an indented view, and can save it as HTML, CSV or an Excel workbook or print it through a hidden
 * browser. Toolbar clicks pick the view. Each view refills the shared m_BOMList through helper
 * calls, and SetBOMS then turns every list entry into a BOMTable row through CreateBOMTable and
 * tags the matching grid row with its tree nodes. In the flat view the Built/Purchased drop-down
 * moves nodes between each row's two tag lists through IncludeFileItemNode, ExcludeFileItemNode,
 * RemoveNode and AddNode, and the totals are then recounted from the visible rows. Table rows,
 * grid rows and m_BOMList entries are matched by index throughout, so they must be built together
 * and in the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Documents.Excel;

using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CADDocuments.Properties;


// BOM bill of material
namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// A document tab built on DocumentBase. The IDocument members below forward to the base
    /// members of the same name, and the IPrintableDocument members send printing through an HTML
    /// temp file.
    /// </summary>
    public class BOMDocument : DocumentBase, IDocument, IPrintableDocument
    {
        /// <summary>
        /// Tool keys must match the keys given to the tools in InitializeComponent, because
        /// ToolClick dispatches on them and ToolbarUtility looks tools up by them.
        /// </summary>
        private const string KEY_TOOL_BOM = "BOM";
        private const string KEY_TOOL_BOM_INDENTED = "Indented BOM";
        private const string KEY_TOOL_SAVE_HTML = "Save as HTML";
        private const string KEY_TOOL_SAVE_EXCEL = "Save as Excel";
        private const string KEY_TOOL_EDITMODE = "Edit";

        /// <summary>
        /// Column keys of the six fixed columns, plus the two renamed property columns. Created By
        /// and Material only exist after CreateBOMTable has renamed a property to them, so lookups
        /// by those keys need such a property to have appeared.
        /// </summary>
        private const string BOM_COLUMN_OPEN = "Open";
        private const string BOM_COLUMN_COMPONENT = "Component";
        private const string BOM_COLUMN_BOM_LEVEL = "BOM Level";
        private const string BOM_COLUMN_TYPE = "Type";
        private const string BOM_COLUMN_BUILT_PURCHASED = "Built/Purchased";
        private const string BOM_COLUMN_QUANTITY = "Quantity";
        private const string BOM_COLUMN_CREATED_BY = "Created By";
        private const string BOM_COLUMN_MATERIAL = "Material";

        /// <summary>
        /// Cell texts compared with the Type and Built/Purchased cells. CreateBOMTable and SetBOMS
        /// write the same words as literals, so the two must stay in step.
        /// </summary>
        private const string BOM_COLUMN_VALUE_ASSEMBLY = "Assembly";
        private const string BOM_COLUMN_VALUE_BUILD = "Built";
        private const string BOM_COLUMN_VALUE_PURCHASED = "Purchased";

        /// <summary>
        /// Set to null by m_parentDoc_Disposed. From then on ClickCellButton opens components by
        /// their stored location instead of through the parent.
        /// </summary>
        private CADDocumentBase m_parentDoc;
        /// <summary>
        /// Fixed to the parent tree's root at construction. Every view, export and print reads this
        /// node rather than a selected one.
        /// </summary>
        private DRARINIXTreeNode m_currentNode;
        /// <summary>
        /// True after IndentedBOMClick and false after BOMClick. SetBOMS, the exports, the property
        /// list tool and ValidatePropertyToolList all branch on it.
        /// </summary>
        private bool m_isIndented;
        /// <summary>
        /// Backing field for BOMTable. It stays null until the property is first read, and is never
        /// replaced after that, so the grid binding made in OnLoad remains valid.
        /// </summary>
        private DataTable m_bomDataTable;
        /// <summary>
        /// Backing fields for the totals. The exports read these fields directly, so they show the
        /// last value set through TotalNoParts and TotalNoUniqueParts, including any recount after
        /// a Built/Purchased change.
        /// </summary>
        private int m_totalParts;
        private int m_uniqueParts;
        private IContainer components;
        private UltraToolbarsManager bomToolbarsManager;
        public Panel panelContainer;
        private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Bottom;
        private DRARINIXLinkLabel bomLabel;
        private DRARINIXLinkLabel drarinixLinkLabel1;
        private DRARINIXLinkLabel drarinixLinkLabel2;
        private DRARINIXLabel Label1;
        private DRARINIXLabel modelNameLabl;
        private DRARINIXLabel totalPartsLabl;
        private DRARINIXLabel uniquePartsLabl;
        private WebBrowser webBrowser;
        internal UltraGrid bomGrid;
        private ListTool listTool1;
        private UltraListView gridListView;
        /// <summary>
        /// Replaced by a new instance on each Excel export in GetXLS.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter gridExcelExporter;
        /// <summary>
        /// One BOMStruct per component for the current view. Its order has to match BOMTable rows
        /// and grid rows, because ClickCellButton and SetBOMS index all three with the same number.
        /// </summary>
        private List<BOMStruct> m_BOMList = new List<BOMStruct>();
        private string m_bomTableName = "BOM_TABLE";
        /// <summary>
        /// Key of the hidden column that carries each component's file location.
        /// PopulatePropertyListTool excludes the same name as a literal.
        /// </summary>
        private string m_esLocation = "esLocation";
        /// <summary>
        /// Index of the esLocation column in BOMTable. The six fixed columns take indexes 0 to 5,
        /// and CreateBOMTable adds esLocation before any property column, so it lands at 6.
        /// Reordering the fixed columns or adding a property column first would make the open and
        /// dispose paths read the wrong value.
        /// </summary>
        private int m_iLocationIndex = 6;
        /// <summary>
        /// Every property name seen in any row, kept raw before renaming and in first-seen order.
        /// Nothing in this class clears it, so it grows across view switches, and SetBOMS sets the
        /// Hidden state of each name's column from it.
        /// </summary>
        private List<string> metadataList = new List<string>();

        /// <summary>
        /// Subscribes to the parent's Disposed event so that rows lose their open links once the
        /// parent document closes. The current node is the root of the parent's tree, which must
        /// have at least one node.
        /// </summary>
        public BOMDocument(CADDocumentBase parentDoc)
        {
            InitializeComponent();

            m_parentDoc = parentDoc;
            //Delegate methods registration
            m_parentDoc.Disposed += new EventHandler(m_parentDoc_Disposed);

            // The tree is read once here. Later changes to which node is the root are not picked
            // up.
            DRARINIXTree activeTree = parentDoc.GetTree();
            m_currentNode = activeTree.Nodes[0] as DRARINIXTreeNode;
            string sourceDocName = m_parentDoc.DocumentName;
            string sourceFileName = m_parentDoc.SourceFileName;
            // Both names go through locals because C# cannot pass properties by ref. The result is
            // prefixed with BOM- to form this tab's name.
            DocumentName = "BOM-" + CCECADDocumentUtilities.GetModifiedDocumentName(ref sourceDocName, ref sourceFileName);

        }
        /// <summary>
        /// Negative values are stored and shown as 0.
        /// </summary>
        private int TotalNoParts
        {
            set
            {

                // The field and the label are both written here, so any change to the total must
                // go through this setter to keep the label in step.
                m_totalParts = value;
                if (m_totalParts < 0)
                {
                    m_totalParts = 0;
                }
                totalPartsLabl.Text = m_totalParts.ToString();
            }
            get
            {
                return m_totalParts;
            }

        }

        /// <summary>
        /// Same clamping and label update as TotalNoParts, for the count of distinct visible rows.
        /// </summary>
        private int TotalNoUniqueParts
        {
            set
            {

                m_uniqueParts = value;
                if (m_uniqueParts < 0)
                {
                    m_uniqueParts = 0;
                }
                uniquePartsLabl.Text = m_uniqueParts.ToString();
            }
            get
            {
                return m_uniqueParts;
            }

        }

        /// <summary>
        /// Created on first use with the six fixed columns in a fixed order. Code elsewhere reads
        /// them by index 0 to 5. Property columns are appended later.
        /// </summary>
        private DataTable BOMTable
        {
            get
            {

                if (m_bomDataTable == null)
                {
                    // The table name is what the DataSet lists it under once OnLoad adds it.
                    m_bomDataTable = new DataTable(m_bomTableName);
                    m_bomDataTable.Columns.Add(BOM_COLUMN_OPEN, typeof(string));
                    m_bomDataTable.Columns.Add(BOM_COLUMN_COMPONENT, typeof(string));
                    // BOM Level and Quantity are int columns, and the others are strings.
                    // CalculateTotalParts still parses Quantity back from cell text.
                    m_bomDataTable.Columns.Add(BOM_COLUMN_BOM_LEVEL, typeof(int));
                    m_bomDataTable.Columns.Add(BOM_COLUMN_TYPE, typeof(string));
                    m_bomDataTable.Columns.Add(BOM_COLUMN_BUILT_PURCHASED, typeof(string));
                    m_bomDataTable.Columns.Add(BOM_COLUMN_QUANTITY, typeof(int));
                }
                return m_bomDataTable;
            }
        }

        /// <summary>
        /// The table is bound through a DataSet before the property list is filled, so the list
        /// sees the fixed columns. BOM starts checked: its ToolClick builds the table, with its
        /// property columns, before the list is filled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {

            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(this.BOMTable);
            bomGrid.DataSource = dataSet;

            // Uses the literal key, which equals KEY_TOOL_BOM. If the tool is missing, nothing is
            // checked here, and the grid stays empty until a view button is clicked.
            StateButtonTool stateButtonTool = bomToolbarsManager.Tools["BOM"] as StateButtonTool;
            if (stateButtonTool != null)
            {
                stateButtonTool.Checked = true;
            }

            //Popuate Tool List
            PopulatePropertyListTool();
            // The base OnLoad runs last, after the first fill has been triggered and the list tool
            // built.
            base.OnLoad(e);
        }

        private void bomToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Clicking a checked state button unchecks it. For the view buttons this puts the
            // check back and stops, so one of BOM and Indented BOM always stays checked and a
            // second click does not rebuild the table. Edit is left out so it can toggle freely.
            if (e.Tool is StateButtonTool &&
                ((StateButtonTool)e.Tool).Checked == false &&
                e.Tool.Key != KEY_TOOL_EDITMODE)
            {
                ToolbarUtility.SetToolCheckState(bomToolbarsManager, e.Tool.Key, true);
                return;
            }
            // Only reached for a view button that is now checked, a plain button, or Edit in
            // either state.
            switch (e.Tool.Key)
            {

                case KEY_TOOL_BOM:
                    BOMClick(e.Tool.Key);
                    break;

                case KEY_TOOL_BOM_INDENTED:
                    IndentedBOMClick(e.Tool.Key);
                    break;

                case KEY_TOOL_SAVE_HTML:
                    SaveAsHTML();
                    break;

                case KEY_TOOL_SAVE_EXCEL:
                    SaveAsExcel();
                    break;

                case KEY_TOOL_EDITMODE:
                    // The tool's state has already flipped when this runs. Checked (edit on)
                    // passes false, which shows Built assemblies and the Built/Purchased column;
                    // unchecked passes true, which hides them again.
                    bool bCheckEditMode = !(ToolbarUtility.GetToolCheckedState(bomToolbarsManager, e.Tool.Key));
                    ShowExcludedItem(bCheckEditMode);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Switches to the flat view. The list is cleared first, so a node without data leaves an
        /// empty list behind and returns before the table is touched.
        /// </summary>
        void BOMClick(string key)
        {
            // The other view button is unchecked first, so the toolbar state is right even when
            // the early return below is taken.
            UncheckTool(key);

            m_isIndented = false;
            // m_BOMList is shared with SetBOMS, the exports and ClickCellButton, so it is cleared
            // in place rather than replaced.
            CCECADDocumentUtilities.ClearBOMListArray(m_BOMList);

            // With no data on the root, the old table rows and labels stay as they were while the
            // list is empty. The exports then report the component as a part, even though the grid
            // may still show the previous rows.
            if (m_currentNode.OriginalDataObject == null)
            {
                return;
            }

            // Fills m_BOMList with the flat structure for the root node. The rows are only cleared
            // after this, so a failing helper leaves the old table in place.
            CCECADDocumentUtilities.GetBOMStructure(m_currentNode, m_BOMList);
            BOMTable.Rows.Clear();
            // BOM Level has no meaning in the flat view. ValidatePropertyToolList later hides its
            // entry in the Show/Hide list to match.
            this.bomGrid.DisplayLayout.Bands[0].Columns["BOM Level"].Hidden = true;


            SetBOMS(m_currentNode);
        }

        /// <summary>
        /// Switches to the indented view, starting the structure at level 1.
        /// </summary>
        void IndentedBOMClick(string key)
        {
            UncheckTool(key);

            m_isIndented = true;
            CCECADDocumentUtilities.ClearBOMListArray(m_BOMList);

            if (m_currentNode.OriginalDataObject == null)
            {
                return;
            }

            // The starting level of 1 is the level that SetBOMS treats as unindented.
            CCECADDocumentUtilities.GetIndentedBOMStructure(m_currentNode, 1, m_BOMList);
            BOMTable.Rows.Clear();
            this.bomGrid.DisplayLayout.Bands[0].Columns["BOM Level"].Hidden = false;

            SetBOMS(m_currentNode);
        }



        void SaveAsHTML()
        {
            // Only one filter is offered here. The .csv branch in SaveAsFileFormat is not offered
            // by either filter.
            ArrayList filterList = new ArrayList();
            filterList.Add("Html Files(*.html)|*.html");

            SaveAsFileFormat(filterList);
        }
        void SaveAsExcel()
        {
            ArrayList filterList = new ArrayList();
            // The .xls extension selects GetXLS and the BIFF8 writer in SaveAsFileFormat.
            filterList.Add("Microsoft Excel (*.xls)|*.xls");

            SaveAsFileFormat(filterList);

        }
        /// <summary>
        /// Centers the toolbar panel at the top of the form and sizes it to the toolbar. Example:
        /// form width 924 and toolbar 309 give x = 462 - 154 = 308. It does nothing when running
        /// inside devenv or when the toolbar is absent.
        /// </summary>
        void PositionToolbar()
        {
            if (Process.GetCurrentProcess().ProcessName == "devenv")
            {
                return;
            }

            UltraToolbar toolBar = GetBOMToolbar();

            if (toolBar == null)
            {
                return;
            }

            int width = toolBar.Width;
            int height = toolBar.Height;


            int x = ((this.Width / 2) - (width / 2));
            // y stays 0, so the panel always sits on the form's top edge, whatever the form
            // height.
            int y = 0;


            this.panelContainer.Location = new System.Drawing.Point(x, y);
            this.panelContainer.Width = width;
            // One extra pixel keeps the toolbar's bottom border visible.
            this.panelContainer.Height = height + 1;
            // Brought to the front so the panel stays above the label strip and grid it overlaps.
            this.panelContainer.BringToFront();
        }

        UltraToolbar GetBOMToolbar()
        {
            UltraToolbar tb = null;

            // The key given to the toolbar in InitializeComponent. Checking Exists first means a
            // missing toolbar yields null instead of a failed lookup.
            string toolbarKey = "bomToolbar";

            if (this.bomToolbarsManager.Toolbars.Exists(toolbarKey))
            {
                tb = this.bomToolbarsManager.Toolbars[toolbarKey];
            }

            return tb;
        }


        /// <summary>
        /// Fills the labels and table from m_BOMList, which must already hold the flat or indented
        /// structure for the current mode. Totals come from the helper before the table is built.
        /// An empty list leaves the labels set but adds no rows.
        /// </summary>
        void SetBOMS(DRARINIXTreeNode node)
        {
            // Both totals start at 0 and are filled by ref. The helper is chosen by view, because
            // the indented list counts by level.
            int totalNoParts = 0;
            int totalNoUniqueParts = 0;

            if (m_isIndented)
            {
                CCECADDocumentUtilities.GetTotalUniquePartsIntended(node, m_BOMList, ref totalNoParts, ref totalNoUniqueParts);
            }
            else
            {
                CCECADDocumentUtilities.GetTotalUniquePartsBOM(node, m_BOMList, ref totalNoParts, ref totalNoUniqueParts);
            }

            modelNameLabl.Text = node.Text;
            TotalNoParts = totalNoParts;
            TotalNoUniqueParts = totalNoUniqueParts;

            // Returning here also skips the tool updates below, so Edit keeps its previous check
            // and enable state, and the list tool is not synced.
            if (m_BOMList.Count == 0)
            {
                return;
            }


            for (int index = 0; index < m_BOMList.Count; index++)
            { 
                BOMStruct bomStruct = m_BOMList[index];
                // Only the first node of each entry supplies metadata, so every occurrence of a
                // component shows the properties of its first occurrence.
                FileItemNode fileItemNode = bomStruct.nodes[0];
                XmlNode metaDataNode = fileItemNode.GetMetaDataNode();
                int m_bomlevel = 0;
                string m_component = bomStruct.name;

                if (m_isIndented)
                {
                    m_bomlevel = bomStruct.level;
                    m_component = string.Empty;
                    // Indents by five spaces for each level below 1. For example, level 3 gives 10
                    // spaces before the name, and level 1 gives none.
                    for (int i = 1; i < bomStruct.level; i++)
                    {
                        m_component += "     ";
                    }
                    m_component += bomStruct.name;
                }

                // Type is Part unless the entry is flagged as an assembly. CreateBOMTable picks
                // the starting Built or Purchased value from this same string.
                string m_type = "Part";
                if (bomStruct.isAssembly)
                {
                    m_type = "Assembly";
                }
                int m_quantity = bomStruct.count;
                // Each entry needs a metadata node here. Without one, CreateBOMTable adds no row
                // for it.
                CreateBOMTable(m_bomlevel, m_component, m_type, m_quantity, metaDataNode);

                ArrayList tagArray = new ArrayList();
                tagArray.Add(bomStruct.nodes);
                tagArray.Add(new List<FileItemNode>());
                // Each grid row's Tag holds two lists. Slot 0 holds the tree nodes this row
                // currently counts, and slot 1 holds nodes moved out of it by the Built/Purchased
                // switch. RemoveNode, AddNode and CellListSelect all rely on this shape. The grid
                // row is found by the BOM list index, so this expects one table row per list
                // entry, added in the same order.
                this.bomGrid.Rows[index].Tag = tagArray;
            }

            // esLocation holds the file location for opening, not a value to show.
            this.bomGrid.DisplayLayout.Bands[0].Columns[m_esLocation].Hidden = true;

            // Edit always restarts unchecked and is only offered in the flat view.
            ToolbarUtility.SetToolCheckState(bomToolbarsManager, KEY_TOOL_EDITMODE, false);
            ToolbarUtility.SetToolEnableState(bomToolbarsManager, KEY_TOOL_EDITMODE, !m_isIndented);
            // In the flat view only assemblies may switch between Built and Purchased. Part rows
            // get a disabled, semi-transparent cell, using cell index 4 and column index 3 from
            // the fixed column order.
            if (!m_isIndented)
            {
                // Table row i and grid row i are taken to be the same row, which the Cells lookups
                // below rely on.
                int rowCount = BOMTable.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow dataRow = BOMTable.Rows[i];
                    // Column 3 is Type. The comparison ignores case.
                    string type = dataRow[BOMTable.Columns[3]].ToString();
                    if (!type.ToLower().Equals("assembly"))
                    {
                        // A disabled cell cannot open its drop-down, so part rows never reach
                        // CellListSelect or the node moves behind it.
                        this.bomGrid.DisplayLayout.Bands[0].Layout.Rows[i].Cells[4].Activation = Activation.Disabled;
                        this.bomGrid.DisplayLayout.Bands[0].Layout.Rows[i].Cells[4].SelectedAppearance.BackColorDisabled = SystemColors.Highlight;
                        this.bomGrid.DisplayLayout.Bands[0].Layout.Rows[i].Cells[4].Appearance.AlphaLevel = 192;
                        this.bomGrid.DisplayLayout.Bands[0].Layout.Rows[i].Cells[4].Appearance.BackColorAlpha = Alpha.UseAlphaLevel;
                    }
                }
                // The flat view starts with Built assemblies hidden, since their parts are listed
                // on their own rows.
                ShowExcludedItem(true);
            }
            else
            {
                // The indented view shows every row, so the Built/Purchased column is hidden.
                this.bomGrid.DisplayLayout.Bands[0].Columns[BOM_COLUMN_BUILT_PURCHASED].Hidden = true;
            }

            //UnifiedInterop.PROPERTY
            if (gridListView.Items.Count == 0)
            {
                // This block only runs while the list tool is still empty. The material name is
                // looked up because CreateBOMTable stored that property under the Material column
                // key.
                string materialPropertyString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_MATERIAL_MODEL_NUMBER);

                foreach (string metadataColumn in metadataList)
                {
                    // The column is hidden when IsDefinedProperty returns true for the raw name,
                    // and shown otherwise.
                    bool sendHide = DRARINIXTreeNode.PROPERTY_STR.IsDefinedProperty(metadataColumn);

                    // Renamed columns are reached by their new keys. Any other raw name is its own
                    // column key, including external property names.
                    if (metadataColumn.ToLower().Equals("createdby"))
                    {
                        this.bomGrid.DisplayLayout.Bands[0].Columns[BOM_COLUMN_CREATED_BY].Hidden = sendHide;
                    }
                    else if (metadataColumn.Equals(materialPropertyString))
                    {
                        this.bomGrid.DisplayLayout.Bands[0].Columns[BOM_COLUMN_MATERIAL].Hidden = sendHide;
                    }
                    else
                    {
                        this.bomGrid.DisplayLayout.Bands[0].Columns[metadataColumn].Hidden = sendHide;
                    }
                }
            }
            // Runs on every fill, so the BOM Level entry follows the current view even when the
            // block above was skipped.
            ValidatePropertyToolList();
        }



        /// <summary>
        /// Builds one table row from a component's metadata. It adds nothing when the metadata node
        /// is null. Property columns are created the first time a name is seen, so rows added
        /// before then hold DBNull in them.
        /// </summary>
        void CreateBOMTable(int m_bomlevel, string m_component, string m_type,
            int m_quantity, XmlNode metaDataNode)
        {
            if (metaDataNode == null)
            {
                return;
            }


            // An empty list still adds a row holding only the fixed columns and esLocation.
            XmlNodeList propertyNodes = metaDataNode.SelectNodes("Property");
            if (propertyNodes != null)
            {
                DataRow newRow = BOMTable.NewRow();
                // The fixed columns are filled by index, so their order in BOMTable must not
                // change.
                newRow[BOMTable.Columns[0]] = string.Empty;
                // In the indented view this text already carries the leading spaces added by
                // SetBOMS. That is why the name matching in IncludeFileItemNode only fits the flat
                // view.
                newRow[BOMTable.Columns[1]] = m_component;
                newRow[BOMTable.Columns[2]] = m_bomlevel;
                newRow[BOMTable.Columns[3]] = m_type;
                // Assemblies start as Built and everything else as Purchased. Parts keep this
                // value because their cell is disabled in the flat view.
                if (m_type == "Assembly")
                {
                    newRow[BOMTable.Columns[4]] = "Built";
                }
                else
                {
                    newRow[BOMTable.Columns[4]] = "Purchased";
                }
                newRow[BOMTable.Columns[5]] = m_quantity;

                XmlNode esLocationNode;
                // esLocation is added on the first row so that it takes column index 6.
                if (!BOMTable.Columns.Contains(m_esLocation))
                {
                    BOMTable.Columns.Add(m_esLocation, typeof(string));
                }
                // The location is read from the sibling esObjectData element under the metadata
                // node's parent. It is empty when that element is absent.
                esLocationNode = metaDataNode.ParentNode.SelectSingleNode("esObjectData/esLocation");
                newRow[m_esLocation] = esLocationNode != null ? esLocationNode.InnerText : string.Empty;

                //UnifiedInterop.PROPERTY
                string materialPropertyString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_MATERIAL_MODEL_NUMBER);
                for (int i = 0; i < propertyNodes.Count; i++)
                {
                    XmlAttributeCollection propertyAttributes = propertyNodes[i].Attributes;

                    // Attribute 0 is read as the property name and attribute 1 as its value, so
                    // each Property element needs at least two attributes.
                    string propertyName = propertyAttributes[0].Value;

                    switch (propertyName)
                    {
                        // These properties never become grid columns.
                        case "DocType":
                        case "Color":
                        case @"Location":
                            // Inside a switch, continue applies to the enclosing for loop, so it
                            // moves on to the next Property element.
                            continue;
                    }

                    // metadataList keeps the raw property name, before the renaming below, which
                    // SetBOMS matches against.
                    if (!this.metadataList.Contains(propertyName))
                    {
                        this.metadataList.Add(propertyName);
                    }

                    string propertyValue = propertyAttributes[1].Value;

                    // Example: a property whose raw name equals the material string is stored in
                    // the Material column, while metadataList keeps the raw name.
                    if (propertyName.Equals(materialPropertyString))
                    {
                        propertyName = "Material";
                    }

                    // Matches createdby in any letter case, for example CreatedBy, and stores it
                    // under Created By.
                    if (propertyName.ToLower().Equals("createdby"))
                    {
                        propertyName = BOM_COLUMN_CREATED_BY;

                    }

                    if (!BOMTable.Columns.Contains(propertyName))
                    {
                        BOMTable.Columns.Add(propertyName, typeof(string));
                    }
                    // When two Property elements share a name, the later value wins for this row.
                    newRow[propertyName] = propertyValue;

                }

                // External properties are not filtered or renamed. A name that matches an existing
                // column overwrites the value written above.
                XmlNode metaDataExternNode = metaDataNode.SelectSingleNode("esExternalMetaNode");
                if (metaDataExternNode != null)
                {
                    XmlNodeList metaDataExternNodeList = metaDataExternNode.SelectNodes("Property");
                    if (metaDataExternNodeList != null)
                    {
                        for (int i = 0; i < metaDataExternNodeList.Count; i++)
                        {
                            XmlAttributeCollection propertyAttribute = metaDataExternNodeList[i].Attributes;
                            // Elements whose Attributes is null are skipped. Otherwise attribute 0
                            // is read as the name and attribute 1 as the value, as in the first
                            // loop.
                            if (propertyAttribute != null)
                            {
                                string propertyName = propertyAttribute[0].Value;
                                if (!this.metadataList.Contains(propertyName))
                                {
                                    this.metadataList.Add(propertyName);
                                }
                                if (!BOMTable.Columns.Contains(propertyName))
                                {
                                    BOMTable.Columns.Add(propertyName, typeof(string));
                                }
                                newRow[propertyName] = propertyAttribute[1].Value;
                            }
                        }
                    }
                }

                // The row is added last, once every column it writes to exists.
                BOMTable.Rows.Add(newRow);
            }
        }


        /// <summary>
        /// If Edit is on, Built assemblies are hidden for the export and shown again afterwards, on
        /// cancel and in finally. This way the files match the flat BOM rules. The format is picked
        /// by the chosen file's extension. Any other extension writes nothing.
        /// </summary>
        void SaveAsFileFormat(ArrayList filterList)
        {
            // A checked Edit means Built assemblies and the Built/Purchased column are showing at
            // the moment.
            bool bShowExcludedItems = ToolbarUtility.GetToolCheckedState(bomToolbarsManager, KEY_TOOL_EDITMODE);
            if (bShowExcludedItems)
            {
                ShowExcludedItem(true);
            }

            FileDialogs.FilterList = filterList;
            // The suggested file name comes from the root node's text.
            string fileName = FileDialogs.GetDefaultSaveFileName(m_currentNode.Text);
            string saveFileName = FileDialogs.GetFileName(FILEDIALOGOPTION.FILE_SAVE, fileName);
            if (saveFileName == null) //Cancel button
            {
                if (bShowExcludedItems)
                {
                    ShowExcludedItem(false);
                }
                return;
            }

            try
            {
                // The extension is lowercased first, so .HTML and .Html match as well.
                string extnsn = Path.GetExtension(saveFileName).ToLower();
                switch (extnsn)
                {
                    case ".html":
                        string html = GetHTML();
                        File.WriteAllText(saveFileName, html);
                        break;
                    case ".csv":
                        string csv = GetCSV();
                        File.WriteAllText(saveFileName, csv);
                        break;
                    case ".xls":
                        Workbook workBook = GetXLS();
                        // The workbook is written in BIFF8, the binary format behind .xls files.
                        BIFF8Writer.WriteWorkbookToFile(workBook, saveFileName);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Only exceptions whose runtime type is exactly IOException produce a message.
                // Every other failure is swallowed, and the finally block still restores the view.
                if (e.GetType().Name == "IOException")
                {
                    MessageBox.Show(e.Message, @"File Save");
                }
            }
            finally
            {
                if (bShowExcludedItems)
                {
                    ShowExcludedItem(false);
                }
            }

        }

        /// <summary>
        /// Builds the export page from the grid as it is displayed. Hidden rows and columns are
        /// left out, as are the Open, Built/Purchased and esLocation columns, and BOM Level outside
        /// the indented view. In the flat view Built assemblies are skipped. Text is HTML-encoded,
        /// and spaces become non-breaking so cells do not wrap.
        /// </summary>
        string GetHTML()
        {
            // Built by string concatenation. The date is written as month/day/year from the
            // current clock, with no leading zeros.
            string writer = "<html>\n<head>\n</head>\n<body bgcolor='#5ABDC5'>";

            writer += "<div style='position: absolute; top: 10; left: 30'>";
            writer += "<table width='450'>";
            writer += "<tr>";
            writer += "<td height='45' width='70%'><b><p align = 'left'><font face='Verdana' size='3'>";
            if (m_isIndented)
            {
                writer += "Indented&nbspBill&nbspof&nbspMaterials";
            }
            else
            {
                writer += "Bill&nbspof&nbspMaterials";
            }
            writer += "</font></b></p></td>";
            writer += "<td height='45' width='30%'><p align = 'right'><font face='Verdana' size='2'>";
            writer = writer + System.DateTime.Now.Month + "/"
                        + System.DateTime.Now.Day + "/"
                        + System.DateTime.Now.Year;
            writer += "</font></p></td></tr></table>";


            // Sum of the visible column widths plus 100. For example, columns of 50, 270 and 100
            // give a 520-pixel table.
            int tableWidth = GetGridWidth();

            writer += "<table><tr><td>";
            writer += "<table width='450' border='1' cellspacing='0' cellpadding='0'>";
            writer += "<tr><td width='10%' bgcolor='#F0F0F0'><font face='Verdana' size='2'>&nbspModel/Assembly&nbspName&nbsp</font></td>";

            writer += "<td width='90%' bgcolor='#FFFF99'><font face='Verdana' size='2'>&nbsp<b>";
            // The text is encoded before spaces become &nbsp, so the entity itself is not encoded
            // a second time.
            writer += System.Net.WebUtility.HtmlEncode(m_currentNode.Text).Replace(" ", "&nbsp");
            writer += "</b>&nbsp</font></td></tr>";

            // An empty BOM list is reported as the selected component being a part.
            if (m_BOMList.Count == 0)
            {
                writer += @"</table>";
                writer += "<p><font face='Verdana' size='2'>The&nbspselected&nbspcomponent&nbspis&nbspa&nbsppart,&nbspno&nbspBill&nbspof&nbspMaterial&nbspis&nbspavailable.</font></p>";
                writer += "</tr></td>";
            }
            else
            {
                writer += "<tr><td width='10%' bgcolor='#F0F0F0'><font face='Verdana' size='2'>&nbspTotal&nbspParts&nbspin&nbspthis&nbspBOM&nbsp</font></td>";
                writer += "<td width='90%' bgcolor='#FFFF99'><font face='Verdana' size='2'>&nbsp";
                // Totals are the last values set through the properties, after any Built/Purchased
                // recount.
                writer += m_totalParts;
                writer += "&nbsp</font></td></tr>";


                writer += "<tr><td width='10%' bgcolor='#F0F0F0'><font face='Verdana' size='2'>&nbspUnique&nbspParts&nbspin&nbspthis&nbspBOM&nbsp</font></td>";
                writer += "<td width='90%' bgcolor='#FFFF99'><font face='Verdana' size='2'>&nbsp";
                writer += m_uniqueParts;
                writer += "&nbsp</font></td></tr>";

                writer += "</table>";
                writer += "</tr></td>";

                writer += "<tr height ='10'><td></td></tr>";
                writer += "<tr><td>";
                writer = writer + "<table  width='" + tableWidth + "' border='1' cellspacing='0' cellpadding='0'>";

                writer += "<tr>";

                // Header cells and data cells use the same column filter below, so each data cell
                // lines up under its header.
                int colCount = this.bomGrid.DisplayLayout.Bands[0].Columns.Count;
                for (int index = 0; index < colCount; index++)
                {
                    UltraGridColumn column = this.bomGrid.DisplayLayout.Bands[0].Columns[index];
                    if (column != null)
                    {
                        if (!column.Hidden)
                        {
                            string col = column.Key;
                            if (!(col == BOM_COLUMN_OPEN || col == BOM_COLUMN_BUILT_PURCHASED
                                || ((col == "BOM Level") && !m_isIndented) || col == m_esLocation))
                            {
                                writer += GetTableColumnTag(col);
                            }
                        }
                    }
                }
                writer += "</tr>";



                int rowCount = this.bomGrid.Rows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    UltraGridRow row = this.bomGrid.Rows[rowIndex];
                    if (row != null)
                    {
                        if (!row.Hidden)
                        {
                            // Type and Built/Purchased are read from cell text, even though the
                            // Built/Purchased column itself is never written out.
                            string type = row.Cells[BOM_COLUMN_TYPE].Text;
                            if (type == BOM_COLUMN_VALUE_ASSEMBLY)
                            {
                                string builtPurchased = row.Cells[BOM_COLUMN_BUILT_PURCHASED].Text;
                                // In the flat view a Built assembly adds no line, because its
                                // parts are already listed.
                                if (builtPurchased == BOM_COLUMN_VALUE_BUILD && !m_isIndented)
                                {
                                    continue;
                                }
                            }

                            writer += "<tr>";
                            for (int colIndex = 0; colIndex < colCount; colIndex++)
                            {
                                UltraGridColumn column = this.bomGrid.DisplayLayout.Bands[0].Columns[colIndex];
                                if (column != null)
                                {
                                    if (!column.Hidden)
                                    {
                                        string col = column.Key;
                                        if (!(col == BOM_COLUMN_OPEN || col == BOM_COLUMN_BUILT_PURCHASED
                                            || ((col == "BOM Level") && !m_isIndented) || col == m_esLocation))
                                        {
                                            // Cell text is used rather than the cell value, so the
                                            // leading indent spaces of the indented view are kept
                                            // and become non-breaking in GetTableRowTag.
                                            string cellText = row.Cells[col].Text;
                                            writer += GetTableRowTag(cellText, col);
                                        }
                                    }
                                }
                            }
                            writer += "</tr>";
                        }
                    }
                }
                writer += "</table></td></tr>";
            }



            writer += "<tr height ='10'><td></td></tr>";
            writer += "<tr><td>";
            writer += "<table>";
            writer += "<tr>";
            writer += "<td height='45'><p align = 'left'><font face='Verdana' size='2'>";
            writer += GetUserProfileData(false);
            writer += "</font></p></td>";
            writer += "</tr></table>";
            writer += "</td></tr>";

            writer += "</table>";
            writer += "</body></html>";

            return writer;
        }

        /// <summary>
        /// The header block fills rows 1 to 3 and the grid starts at row 6. Column 0, which holds
        /// the Open buttons, is hidden afterwards.
        /// </summary>
        Workbook GetXLS()
        {
            const int bomGridRow = 6;

            // A new exporter is created on each export and registered with components, so it is
            // released with the form.
            gridExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(components);

            Workbook workBook = new Workbook();
            // The worksheet name is fixed, and each export builds a new workbook.
            Worksheet workSheet = workBook.Worksheets.Add("Bill of Materials");


            // Row and column indexes are zero-based, so these labels land in the second row and
            // second column, with values in the third column.
            workSheet.Rows[1].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[1].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[1].Cells[1].Value = "Model/Assembly Name:";
            workSheet.Rows[1].Cells[2].Value = m_currentNode.Text;

            workSheet.Rows[2].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[2].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[2].Cells[1].Value = "Total Parts in this BOM:";
            workSheet.Rows[2].Cells[2].Value = m_totalParts;

            workSheet.Rows[3].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[3].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[3].Cells[1].Value = "Unique Parts in this BOM:";
            workSheet.Rows[3].Cells[2].Value = m_uniqueParts;

            // The grid export starts at row 6 and column 0, below the three header rows and two
            // blank rows.
            gridExcelExporter.Export(bomGrid, workSheet, bomGridRow, 0);
            // Column 0 holds the Open column in the exported layout.
            workSheet.Columns[0].Hidden = true;


            int rowCount = this.bomGrid.Rows.VisibleRowCount + 1; //Add one to the row count for the header.
            // Profile lines start two rows below the grid's last row. Example: 10 visible rows
            // plus 1 header gives row 6 + 11 + 2 = 19.
            int lastRow = bomGridRow + rowCount + 2;
            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            // These lines are written whether or not a profile email is set, unlike
            // GetUserProfileData, and an empty value still takes its own row.
            workSheet.Rows[lastRow].Cells[1].Value = DRARINIXSettings.ProfileSettings.userCompanyName;
            ++lastRow;

            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[lastRow].Cells[1].Value = DRARINIXSettings.ProfileSettings.userAddress1;
            ++lastRow;

            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[lastRow].Cells[1].Value = DRARINIXSettings.ProfileSettings.userAddress2;
            ++lastRow;

            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[lastRow].Cells[1].Value = DRARINIXSettings.ProfileSettings.userAddress3;
            ++lastRow;

            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Name = "Tahoma";
            workSheet.Rows[lastRow].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            workSheet.Rows[lastRow].Cells[1].Value = DRARINIXSettings.ProfileSettings.userPhoneNumber;

            return workBook;


        }

        string GetTableColumnTag(string columnName)
        {
            // align is always empty, so the {0} slot adds nothing. The header text is
            // HTML-encoded.
            string align = string.Empty;
            return string.Format("<td  bgcolor='#F0F0F0' {0} height='24'><p align = 'center'><b><font face='Verdana' size='2'>&nbsp{1}&nbsp</font></b></p></td>", align, System.Net.WebUtility.HtmlEncode(columnName));
        }

        string GetTableRowTag(string cellText, string columnName)
        {
            // Same template as the header cell but with the data colour and left alignment. align
            // is empty here as well.
            string align = string.Empty;
            return string.Format("<td  bgcolor='#FFFF99' {0} height='10'><p align = 'left'><b><font face='Verdana' size='2'>&nbsp{1}&nbsp</font></b></p></td>", align, System.Net.WebUtility.HtmlEncode(cellText));
        }

        /// <summary>
        /// Printing writes the page to a temp file named from the sanitised node text and loads it
        /// in the hidden browser. webBrowser_Navigated then opens the print preview. A failed write
        /// is ignored and navigation still runs.
        /// </summary>
        void CreateHtmlFile()
        {
            string html = GetHTML();

            // GetTempPath ends with a separator, so plain concatenation forms a valid path.
            string tmpDir = System.IO.Path.GetTempPath();

            string retValue = FileDialogs.RemoveInvalidCharacters(m_currentNode.Text);
            string htmlFileName = "BOM_" + retValue;

            // The same node text always maps to the same file name, so each print overwrites the
            // previous temp page.
            string tmpFileName = tmpDir + htmlFileName + ".html";
            try
            {
                File.WriteAllText(tmpFileName, html);
            }
            catch
            {
            }
            // The false argument keeps navigation inside this hidden browser rather than a new
            // window.
            webBrowser.Navigate(tmpFileName, false);

        }

        /// <summary>
        /// Same row and column rules as the HTML export. Values are written unquoted, so commas in
        /// cell text become underscores to keep the columns aligned.
        /// </summary>
        string GetCSV()
        {
            string csv = "";
            if (m_isIndented)
            {
                // The extra empty field in the indented title puts the date over the same column
                // as in the flat layout, where BOM Level is absent.
                csv += "Indented Bill of Materials,,,";
            }
            else
            {
                csv += "Bill of Materials,,";
            }
            // The date uses the same month/day/year form as the HTML export.
            csv = csv + System.DateTime.Now.Month + "/"
                        + System.DateTime.Now.Day + "/"
                        + System.DateTime.Now.Year;
            // Three line breaks leave two blank lines between sections.
            csv += "\r\n\r\n\r\n";
            csv += "Model/Assembly Name,";
            csv += m_currentNode.Text;
            csv += "\r\n";

            if (m_BOMList.Count == 0)
            {
                csv += "The selected component is a part, no Bill of Material is available.\r\n";
            }
            else
            {
                csv += "Total Parts in this BOM,";
                csv += m_totalParts;
                csv += "\r\n";
                csv += "Unique Parts in this BOM,";
                csv += m_uniqueParts;
                csv += "\r\n\r\n\r\n";

                int colCount = this.bomGrid.DisplayLayout.Bands[0].Columns.Count;
                for (int index = 0; index < colCount; index++)
                {
                    UltraGridColumn column = this.bomGrid.DisplayLayout.Bands[0].Columns[index];
                    if (column != null && !column.Hidden)
                    {
                        string col = column.Key;
                        if (!(col == BOM_COLUMN_OPEN || col == BOM_COLUMN_BUILT_PURCHASED
                            || ((col == "BOM Level") && !m_isIndented) || col == m_esLocation))
                        {
                            // Every header and cell is followed by a comma, so each line ends with
                            // an empty trailing field. Header names are not comma-escaped.
                            csv = csv + col + ",";
                        }
                    }
                }
                csv += "\r\n";

                int rowCount = this.bomGrid.Rows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    UltraGridRow row = this.bomGrid.Rows[rowIndex];
                    if (row == null || row.Hidden)
                    {
                        continue;
                    }

                    string type = row.Cells[BOM_COLUMN_TYPE].Text;
                    if (type == BOM_COLUMN_VALUE_ASSEMBLY)
                    {
                        string builtPurchased = row.Cells[BOM_COLUMN_BUILT_PURCHASED].Text;
                        if (builtPurchased == BOM_COLUMN_VALUE_BUILD && !m_isIndented)
                        {
                            continue;
                        }
                    }

                    for (int colIndex = 0; colIndex < colCount; colIndex++)
                    {
                        UltraGridColumn column = this.bomGrid.DisplayLayout.Bands[0].Columns[colIndex];
                        if (column != null && !column.Hidden)
                        {
                            string col = column.Key;
                            if (!(col == BOM_COLUMN_OPEN || col == BOM_COLUMN_BUILT_PURCHASED
                                || ((col == "BOM Level") && !m_isIndented) || col == m_esLocation))
                            {
                                string cellText = row.Cells[col].Text;
                                // Empty or null cells are written as empty fields.
                                if (!string.IsNullOrEmpty(cellText))
                                {
                                    cellText = cellText.Replace(",", "_");
                                }
                                // A null cell text concatenates as empty, giving an empty field.
                                csv = csv + cellText + ",";
                            }
                        }
                    }
                    csv += "\r\n";
                }
                // Two blank lines separate the table from the profile lines.
                csv += "\r\n\r\n";
            }

            csv += GetUserProfileData(true);
            return csv;
        }

        /// <summary>
        /// Returns the company, address and phone lines only when a profile email is set, and an
        /// empty string otherwise. Empty lines get no break. The CSV form swaps commas for
        /// underscores. The HTML form is encoded and its spaces made non-breaking.
        /// </summary>
        string GetUserProfileData(bool IsCSVFormat)
        {
            string profileData = "";
            // CSV lines end with a CRLF, HTML lines with a break tag.
            string lineBreak = IsCSVFormat ? "\r\n" : "<br/>";

            if (DRARINIXSettings.ProfileSettings.userEmail.Length > 0)
            {
                string[] profileLines = new string[]
                {
                    DRARINIXSettings.ProfileSettings.userCompanyName,
                    DRARINIXSettings.ProfileSettings.userAddress1,
                    DRARINIXSettings.ProfileSettings.userAddress2,
                    DRARINIXSettings.ProfileSettings.userAddress3,
                    DRARINIXSettings.ProfileSettings.userPhoneNumber
                };

                foreach (string profileLine in profileLines)
                {
                    // An empty line adds neither text nor a break, so missing address lines close
                    // up instead of leaving gaps.
                    profileData += IsCSVFormat ? profileLine : System.Net.WebUtility.HtmlEncode(profileLine);
                    if (profileLine != "")
                    {
                        profileData += lineBreak;
                    }
                }
            }

            if (IsCSVFormat)
            {
                if (!string.IsNullOrEmpty(profileData))
                {
                    // Example: a company line reading A, B becomes A_ B, so it stays in a single
                    // CSV field.
                    profileData = profileData.Replace(",", "_");
                }
                return profileData;
            }
            // The break tags contain no spaces, so only the profile text is changed by this
            // replacement.
            return profileData.Replace(" ", "&nbsp");
        }

        /// <summary>
        /// Unchecks the other view button so that only one of BOM and Indented BOM is checked.
        /// </summary>
        void UncheckTool(string key)
        {
            // Any other key leaves both view buttons as they are.
            switch (key)
            {
                case KEY_TOOL_BOM:
                    ToolbarUtility.SetToolCheckState(bomToolbarsManager, KEY_TOOL_BOM_INDENTED, false);
                    break;

                case KEY_TOOL_BOM_INDENTED:
                    ToolbarUtility.SetToolCheckState(bomToolbarsManager, KEY_TOOL_BOM, false);
                    break;

                default:
                    break;
            }
        }

        int GetGridWidth()
        {
            // The 100 is a fixed margin. Visible Open and esLocation columns still add their
            // width, although the HTML table leaves them out.
            int margin = 100;
            int width = 0;
            int colCount = this.bomGrid.DisplayLayout.Bands[0].Columns.Count;
            for (int index = 0; index < colCount; index++)
            {
                UltraGridColumn column = this.bomGrid.DisplayLayout.Bands[0].Columns[index];
                if (column != null && !column.Hidden)
                {
                    width += column.Width;
                }
            }
            return width + margin;
        }

        /// <summary>
        /// Sum of all row heights, whether hidden or not.
        /// </summary>
        int GetGridHeight()
        {
            // Hidden rows are counted too, so the result can exceed what the grid shows.
            int height = 0;
            int rowCount = this.bomGrid.Rows.Count;
            for (int index = 0; index < rowCount; index++)
            {
                height += this.bomGrid.Rows[index].Height;
            }
            return height;
        }

        private void BOMDocument_Resize(object sender, EventArgs e)
        {
            // Runs on every resize, so the toolbar stays centred as the form width changes.
            PositionToolbar();
        }

        /// <summary>
        /// Called once the temp page has loaded, so the preview shows the finished page.
        /// </summary>
        void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Any navigation of this browser opens the preview, and in this class only
            // CreateHtmlFile navigates it.
            webBrowser.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Runs when the parent document is disposed. Afterwards components can only be opened by
        /// their stored location.
        /// </summary>
        void m_parentDoc_Disposed(object sender, EventArgs e)
        {
            //Remove links
            if (m_parentDoc != null)
            {
                // Cleared before the loop, so ClickCellButton switches to the location path from
                // now on.
                m_parentDoc = null;

                // Walks table rows and uses the same index for grid rows.
                int recordCount = BOMTable.Rows.Count;
                for (int index = 0; index < recordCount; index++)
                {
                    // Uses the fixed esLocation index. Rows with no stored location can no longer
                    // be opened once the parent document is gone, so their Open button is disabled
                    // and greyed.
                    string docPath = BOMTable.Rows[index].ItemArray[m_iLocationIndex].ToString();
                    if (string.IsNullOrEmpty(docPath))
                    {
                        if (bomGrid.Rows != null && bomGrid.Rows[index].Cells != null)
                        {
                            this.bomGrid.Rows[index].Cells[0].Activation = Activation.Disabled;
                            this.bomGrid.Rows[index].Cells[0].ButtonAppearance.ImageBackground = Resources.File_Open_Small_Gray;
                        }
                    }
                }
            }
        }

        #region IDocument Members

        /// <summary>
        /// Explicit implementations: each member only forwards to the DocumentBase member of the
        /// same name.
        /// </summary>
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
            get { return base.SetProperty; }
        }

        StoreDocumentProperties IDocument.StoreProperty
        {
            get { return base.StoreProperty; }
        }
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

        #endregion

        #region IPrintableDocument Members

        public short GetDocumentType()
        {
            // Identifies this tab as a bill of materials to printing code.
            return DOCUMENTTYPE.BILLOFMATERIALS;
        }

        public string GetIcon()
        {

            // The path is built from the application's startup folder, and the file's existence is
            // not checked.
            return Application.StartupPath + "\\Images\\WebDoc.ico";
        }

        public void PrintDocument()
        {
            // Printing does not finish here. This only writes the temp page and starts navigation,
            // and the preview opens later from webBrowser_Navigated.
            CreateHtmlFile();
        }

        #endregion

        /// <summary>
        /// The columns are looked up by key, so they must exist in BOMTable when the layout is set.
        /// The Open column shows a button that always carries the file-open image.
        /// </summary>
        void bomGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // BOM Level, Component, Type and Quantity are made read-only, and Built/Purchased is
            // left editable through its drop-down.
            e.Layout.Bands[0].Columns["BOM Level"].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns["BOM Level"].Header.Caption = "BOM Level";
            e.Layout.Bands[0].Columns["BOM Level"].CellAppearance.TextHAlign = HAlign.Center;

            e.Layout.Bands[0].Columns["Component"].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns["Component"].Width = 270;

            // The Open column shows a button in every row. ClickCellButton handles the clicks, and
            // the cell text stays empty.
            e.Layout.Bands[0].Columns["Open"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            e.Layout.Bands[0].Columns["Open"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
            e.Layout.Bands[0].Columns["Open"].CellButtonAppearance.TextHAlign = HAlign.Center;
            e.Layout.Bands[0].Columns["Open"].Header.Caption = "Open";
            e.Layout.Bands[0].Columns["Open"].Width = 50;

            e.Layout.Bands[0].Override.ButtonStyle = UIElementButtonStyle.Flat;
            e.Layout.Bands[0].Override.CellButtonAppearance.BackColor = Color.White;
            // The image is set on the band override, so every button cell gets it. The disable
            // paths swap in the gray image per cell.
            e.Layout.Bands[0].Override.CellButtonAppearance.ImageBackground = Resources.File_Open_Small;
            e.Layout.Bands[0].Override.CellButtonAppearance.ImageBackgroundStyle = ImageBackgroundStyle.Centered;


            e.Layout.Bands[0].Columns["Type"].CellActivation = Activation.NoEdit;

            e.Layout.Bands[0].Columns["Built/Purchased"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            // A new value list is built each time the layout is initialised.
            e.Layout.Bands[0].Columns["Built/Purchased"].ValueList = GetStatesValueList();
            e.Layout.Bands[0].Columns["Built/Purchased"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
            e.Layout.Bands[0].Columns["Built/Purchased"].CellAppearance.BackColor = Color.FromArgb(255, 255, 192);
            e.Layout.Bands[0].Columns["Built/Purchased"].CellAppearance.FontData.Bold = DefaultableBoolean.True;

            e.Layout.Bands[0].Columns["Quantity"].CellActivation = Activation.NoEdit;

            // A click selects the whole row, and only one row can be selected at a time.
            e.Layout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            e.Layout.Override.CellMultiLine = DefaultableBoolean.False;
            e.Layout.Override.CellSpacing = 1;
            e.Layout.Override.CellPadding = 2;
            e.Layout.Override.BorderStyleCell = UIElementBorderStyle.None;
            e.Layout.Override.BorderStyleRow = UIElementBorderStyle.None;
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;


        }

        void bomGrid_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Only button-style cells act, which here means the Open column.
            if (e.Cell.StyleResolved == Infragistics.Win.UltraWinGrid.ColumnStyle.Button)
            {
                // The row's list index is used straight as an index into m_BOMList, so table rows
                // and list entries must stay in step.
                int index = e.Cell.Row.ListIndex;
                // ListIndex is the row's position in the bound table, not its display position
                // after a sort.
                BOMStruct bomStruct = m_BOMList[index];
                // Entries with a count of 0 do nothing when clicked.
                if (bomStruct.count > 0)
                {
                    if (m_parentDoc != null)
                    {
                        // The first node stands for the component. Its key is checked against the
                        // parent tree, since that node may since have been removed from it.
                        DRARINIXTreeNode ccetreeNode = bomStruct.nodes[0];
                        DRARINIXTree parentTree = m_parentDoc.GetTree();
                        FileItemNode fileItemNode = ccetreeNode as FileItemNode;

                        // Opens the component only when it is still in the parent tree, its file
                        // is not missing, and it has child nodes. Otherwise the user is warned and
                        // this row's Open button is disabled for the rest of the session.
                        if (parentTree.GetNodeByKey(ccetreeNode.Key) != null
                            && fileItemNode.IsFileMissing() == 0 && fileItemNode.Nodes.Count > 0)
                        {
                            IDocument assemblyDoc = m_parentDoc.OpenComponentFromTree(ccetreeNode);
                            if (assemblyDoc != null)
                            {
                                // The opened document is added as a new tab through the main
                                // application.
                                this.MainApplication.AddDocument(assemblyDoc);
                            }
                        }
                        else
                        {
                            string htmlMessage = @"Selected file cannot be opened. <br> This file is missing from the source document</br>";
                            GeneralUI.ActivateWarningMsgWnd(this, "BOM Document", "File Open", htmlMessage);
                            e.Cell.Activation = Activation.Disabled;
                            e.Cell.ButtonAppearance.ImageBackground = Resources.File_Open_Small_Gray;
                        }
                    }
                    else
                    {
                        // With no parent document to open from, the component is opened by the
                        // location stored in the row's esLocation column.
                        string docPath = BOMTable.Rows[index].ItemArray[m_iLocationIndex].ToString();
                        // The path comes from the esLocation column and may be empty.
                        // m_parentDoc_Disposed disables Open on rows with an empty path.
                        this.MainApplication.ViewFile(new string[] { docPath }, false, new ArrayList());
                    }
                }
            }

        }

        private void bomGrid_CellListSelect(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Only drop-down cells carry a value list, which here means Built/Purchased.
            if (e.Cell.Column.ValueList != null)
            {
                // The choice is read from the column's value list rather than the cell value.
                int selectedIndex = e.Cell.Column.ValueList.SelectedItemIndex;
                string selectedItem = e.Cell.Column.ValueList.GetText(selectedIndex);
                // A Built selection moves every node in slot 1 back into slot 0 and excludes their
                // children. A Purchased selection does the reverse for nodes below top level.
                ArrayList arrayListTag = e.Cell.Row.Tag as ArrayList;
                List<FileItemNode> nodes = arrayListTag[0] as List<FileItemNode>;
                List<FileItemNode> excludeNodes = arrayListTag[1] as List<FileItemNode>;
                switch (selectedItem)
                {
                    // Choosing Built walks down each node and puts its child parts and
                    // sub-assemblies back on their own rows, through ExcludeFileItemNode and
                    // AddNode. Nodes parked in slot 1 are merged back into slot 0, so the quantity
                    // becomes the full node count.
                    case "Built":
                        int partsCount = 0;
                        // Held nodes are walked first to restore their children. Parked nodes are
                        // then walked and moved back into the held list.
                        foreach (FileItemNode fileItemNode in nodes)
                        {
                            ExcludeFileItemNode(fileItemNode, ref partsCount);
                        }
                        foreach (FileItemNode fileItemNode in excludeNodes)
                        {
                            ExcludeFileItemNode(fileItemNode, ref partsCount);
                            nodes.Add(fileItemNode);
                        }
                        // Both totals are recounted from visible rows after every affected row has
                        // been updated.
                        CalculateTotalParts();
                        CalculateUniqueParts();
                        excludeNodes.Clear();
                        // Example: 2 held nodes and 1 parked node give a quantity of 3.
                        e.Cell.Row.Cells["Quantity"].Value = nodes.Count;
                        break;
                    // Choosing Purchased takes child parts and sub-assemblies off their rows, so
                    // the assembly counts as one bought item.
                    case "Purchased":

                        partsCount = 0;
                        foreach (FileItemNode fileItemNode in nodes)
                        {
                            IncludeFileItemNode(fileItemNode, ref partsCount);
                        }


                        // A node whose parent is not the tree root moves to the exclusion list, so
                        // only top-level occurrences keep counting. The index steps back because
                        // the list shrank under the loop.
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            FileItemNode removeFileItemNode = nodes[i];
                            // A node whose parent has no parent sits directly under the root.
                            // Example: held A under the root and B under a sub-assembly leave A
                            // held, B parked, and a quantity of 1.
                            if (((DRARINIXTreeNode)removeFileItemNode.Parent as FileItemNode).Parent != null)
                            {
                                nodes.Remove(removeFileItemNode);
                                excludeNodes.Add(removeFileItemNode);
                                --i;
                            }
                        }
                        int count = nodes.Count;
                        CalculateTotalParts();
                        CalculateUniqueParts();
                        // A Purchased assembly always shows a quantity of at least 1, even when
                        // all its occurrences sit below top level.
                        if (count == 0) count = ++count;
                        e.Cell.Row.Cells["Quantity"].Value = count;
                        break;
                }
            }
        }

        /// <summary>
        /// Each list item's key is a grid column key, so checking shows the column and unchecking
        /// hides it.
        /// </summary>
        void gridListView_ItemCheckStateChanged(object sender, ItemCheckStateChangedEventArgs e)
        {
            string key = e.Item.Key;
            // Checked shows the column and anything else hides it.
            bool show = e.Item.CheckState == CheckState.Checked ? true : false;
            this.bomGrid.DisplayLayout.Bands[0].Columns[key].Hidden = !show;

        }
        /// <summary>
        /// Clicking an item's text toggles its check. Clicks within the first 14 pixels are left to
        /// the checkbox itself, which would otherwise toggle twice. Disabled items ignore clicks.
        /// </summary>
        private void gridListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Clicks on empty space find no item and do nothing.
                UltraListViewItem item = this.gridListView.ItemFromPoint(e.Location);
                if (item != null)
                {
                    if (item.Enabled && e.X > 14)
                    {
                        if (item.CheckState == CheckState.Checked)
                        {
                            item.CheckState = CheckState.Unchecked;
                        }
                        else
                        {
                            item.CheckState = CheckState.Checked;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When true, hides every Assembly row marked Built and the Built/Purchased column; when
        /// false, shows them again. Part rows and Purchased assemblies are never hidden here. The
        /// first row is then selected and activated whenever the grid has rows.
        /// </summary>
        private void ShowExcludedItem(bool showExcludedItem)
        {
            int rowCount = this.bomGrid.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                UltraGridRow row = this.bomGrid.Rows[i];
                // Type and Built/Purchased are compared case-insensitively here, unlike in the
                // Calculate methods.
                string type = row.Cells["Type"].Text;
                if (type.ToLower().Equals("assembly"))
                {
                    string builtPurchased = row.Cells["Built/Purchased"].Text;
                    if (builtPurchased.ToLower().Equals("built"))
                    {
                        row.Hidden = showExcludedItem;
                    }
                }
            }
            this.bomGrid.DisplayLayout.Bands[0].Columns["Built/Purchased"].Hidden = showExcludedItem;

            // Selecting and activating row 0 happens on every call, whichever way the rows were
            // toggled.
            if (this.bomGrid.Rows.Count > 0)
            {
                this.bomGrid.Rows[0].Selected = true;
                this.bomGrid.Rows[0].Activate();
            }
        }


        /// <summary>
        /// The data values and display texts are the same, so cell Text can be compared with the
        /// Built and Purchased constants.
        /// </summary>
        ValueList GetStatesValueList()
        {
            ValueList valueList = new ValueList();
            // Values and display texts are the same, in the order Built then Purchased.
            valueList.ValueListItems.Add(BOM_COLUMN_VALUE_BUILD, "Built");
            valueList.ValueListItems.Add(BOM_COLUMN_VALUE_PURCHASED, "Purchased");
            valueList.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            valueList.Appearance.FontData.Bold = DefaultableBoolean.True;

            return valueList;
        }

        /// <summary>
        /// For each child of the node, finds the matching grid row by name and type and takes the
        /// child out of that row's count. Sub-assemblies recurse first, then are removed from their
        /// own row. A child with ISBLANK equal to -1 is skipped, as is one with an empty name.
        /// partsCount counts only parts actually removed.
        /// </summary>
        private void IncludeFileItemNode(FileItemNode fileItemNode, ref int partsCount)
        {
            // Only direct children are walked here. Deeper levels are reached by recursing into
            // sub-assemblies.
            int nodeCount = fileItemNode.Nodes.Count;
            for (int i = 0; i < nodeCount; i++)
            {
                // Children that are not FileItemNode are skipped.
                FileItemNode childFileItemNode = fileItemNode.Nodes[i] as FileItemNode;

                if (childFileItemNode != null)
                {
                    if (childFileItemNode.ISBLANK != -1)
                    {
                        if (!childFileItemNode.IsAssembly)
                        {
                            string partName = childFileItemNode.OriginalDataObject.NODENAME;
                            if (!string.IsNullOrEmpty(partName))
                            {
                                // Rows are matched by Component text, which only fits the flat
                                // view, where names carry no indent.
                                foreach (UltraGridRow row in this.bomGrid.Rows)
                                {
                                    string component = row.Cells[BOM_COLUMN_COMPONENT].Text;
                                    string type = row.Cells[BOM_COLUMN_TYPE].Text;
                                    if (component.Equals(partName) && !type.Equals(BOM_COLUMN_VALUE_ASSEMBLY))
                                    {
                                        // A part not held by the row, or a row already at zero,
                                        // stops the search without counting.
                                        if (!RemoveNode(row, childFileItemNode, false))
                                        {
                                            break;
                                        }
                                        ++partsCount;
                                        break;
                                    }
                                }
                            }
                        }
                        else  //Assembly
                        {
                            string assemblyName = childFileItemNode.OriginalDataObject.NODENAME;
                            if (!string.IsNullOrEmpty(assemblyName))
                            {
                                foreach (UltraGridRow row in this.bomGrid.Rows)
                                {
                                    string component = row.Cells[BOM_COLUMN_COMPONENT].Text;
                                    string type = row.Cells[BOM_COLUMN_TYPE].Text;
                                    // Only the first assembly row with this name is examined,
                                    // because the loop breaks whatever the outcome.
                                    if (component.Equals(assemblyName) && type.Equals(BOM_COLUMN_VALUE_ASSEMBLY))
                                    {
                                        ArrayList tag = row.Tag as ArrayList;
                                        List<FileItemNode> fileItemNodes = tag[0] as List<FileItemNode>;
                                        if (fileItemNodes.Count > 0)
                                        {
                                            if (fileItemNodes.Contains(childFileItemNode))
                                            {
                                                // Recursion comes before removal, so the
                                                // sub-assembly's children leave their rows first.
                                                IncludeFileItemNode(childFileItemNode, ref partsCount);
                                                RemoveNode(row, childFileItemNode, true);
                                            }
                                        }
                                        else
                                        {
                                            // An assembly row whose node list is already empty is
                                            // hidden and not walked further.
                                            row.Hidden = true;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of IncludeFileItemNode. It adds each child back to the row with the same name and
        /// type, recursing into sub-assemblies the row does not already hold, and shows those rows
        /// again.
        /// </summary>
        private void ExcludeFileItemNode(FileItemNode fileItemNode, ref int partsCount)
        {
            // Only direct children are walked, with recursion into sub-assemblies the row does not
            // yet hold.
            int nodeCount = fileItemNode.Nodes.Count;
            for (int i = 0; i < nodeCount; i++)
            {
                FileItemNode childFileItemNode = fileItemNode.Nodes[i] as FileItemNode;

                if (childFileItemNode != null)
                {
                    if (childFileItemNode.ISBLANK != -1)
                    {
                        if (!childFileItemNode.IsAssembly)
                        {
                            string partName = childFileItemNode.OriginalDataObject.NODENAME;
                            if (!string.IsNullOrEmpty(partName))
                            {
                                foreach (UltraGridRow row in this.bomGrid.Rows)
                                {
                                    string component = row.Cells[BOM_COLUMN_COMPONENT].Text;
                                    string type = row.Cells[BOM_COLUMN_TYPE].Text;
                                    if (component.Equals(partName) && !type.Equals(BOM_COLUMN_VALUE_ASSEMBLY))
                                    {
                                        // A part already on its row returns false and stops the
                                        // search without counting it.
                                        if (!AddNode(row, childFileItemNode, false))
                                        {
                                            break;
                                        }
                                        ++partsCount;
                                        break;
                                    }
                                }
                            }
                        }
                        else  //Assembly
                        {
                            string assemblyName = childFileItemNode.OriginalDataObject.NODENAME;
                            if (!string.IsNullOrEmpty(assemblyName))
                            {
                                foreach (UltraGridRow row in this.bomGrid.Rows)
                                {
                                    string component = row.Cells[BOM_COLUMN_COMPONENT].Text;
                                    string type = row.Cells[BOM_COLUMN_TYPE].Text;
                                    if (component.Equals(assemblyName) && type.Equals(BOM_COLUMN_VALUE_ASSEMBLY))
                                    {
                                        ArrayList tag = row.Tag as ArrayList;
                                        List<FileItemNode> fileItemNodes = tag[0] as List<FileItemNode>;
                                        // When the row already holds this node, the loop goes on
                                        // to later rows with the same name and type.
                                        if (!fileItemNodes.Contains(childFileItemNode))
                                        {
                                            ExcludeFileItemNode(childFileItemNode, ref partsCount);
                                            AddNode(row, childFileItemNode, true);
                                            row.Hidden = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Totals the Quantity of every visible row, leaving out Built assemblies because their
        /// parts are already counted on their own rows. Example: visible rows Part 3, Assembly
        /// Built 2, Assembly Purchased 1 give 3 + 1 = 4.
        /// </summary>
        void CalculateTotalParts()
        {
            // Quantity is added first and taken back off for Built assemblies, so such rows
            // contribute 0.
            int totalParts = 0;
            foreach (UltraGridRow row in this.bomGrid.Rows)
            {
                if (!row.Hidden)
                {
                    string type = row.Cells["Type"].Text;
                    string builtPurchased = row.Cells["Built/Purchased"].Text;
                    // Quantity is parsed from the cell text, so each visible row must hold an
                    // integer here or int.Parse throws.
                    int quantity = int.Parse(row.Cells["Quantity"].Text);
                    totalParts += quantity;
                    // The comparisons here are case-sensitive.
                    if (type.Equals("Assembly") && builtPurchased.Equals("Built"))
                    {

                        totalParts = totalParts - quantity; //Remove the parts in the bom for the current assembly

                    }
                }
            }

            // Negative totals are clamped to 0 by the setter.
            TotalNoParts = totalParts;

        }
        /// <summary>
        /// Counts visible rows, leaving out Built assemblies. Example: two parts, one Built and one
        /// Purchased assembly give 3.
        /// </summary>
        void CalculateUniqueParts()
        {
            // Each visible row adds one, and Built assemblies take theirs back off.
            int totalUniqueParts = 0;
            foreach (UltraGridRow row in this.bomGrid.Rows)
            {
                if (!row.Hidden)
                {
                    string type = row.Cells["Type"].Text;
                    string builtPurchased = row.Cells["Built/Purchased"].Text;
                    totalUniqueParts++;
                    if (type.Equals("Assembly") && builtPurchased.Equals("Built"))
                    {
                        totalUniqueParts--; //Deduct for the current assembly
                    }
                }
            }

            TotalNoUniqueParts = totalUniqueParts;
        }

        /// <summary>
        /// Takes a node off a row's count and returns true only if the row changed. For a Built
        /// assembly the node moves to slot 1. When none remain, the row flips to Purchased and is
        /// hidden. For a Purchased assembly the node swaps with the first node in slot 1, so the
        /// count stays the same. For a part the node is simply dropped, and the row hides at zero.
        /// </summary>
        private bool RemoveNode(UltraGridRow row, FileItemNode node, bool isAssembly)
        {
            // Both tag lists are changed in place, so the row's Tag shows the new split at once.
            ArrayList tag = row.Tag as ArrayList;
            List<FileItemNode> fileItemNodes = tag[0] as List<FileItemNode>;
            List<FileItemNode> excludeFileItemNodes = tag[1] as List<FileItemNode>;
            int count;

            if (isAssembly)
            {
                if (row.Cells[BOM_COLUMN_BUILT_PURCHASED].Text.Equals(BOM_COLUMN_VALUE_BUILD))
                {
                    if (fileItemNodes.Count > 0)
                    {
                        // Example: a Built row holding 2 nodes shows 1 after one removal. After
                        // the second removal it shows 0, turns Purchased and hides.
                        fileItemNodes.Remove(node);
                        excludeFileItemNodes.Add(node);
                        count = fileItemNodes.Count;
                        row.Cells[BOM_COLUMN_QUANTITY].Value = count.ToString();
                        if (count < 1)
                        {
                            row.Cells[BOM_COLUMN_BUILT_PURCHASED].Value = BOM_COLUMN_VALUE_PURCHASED;
                            row.Hidden = true;
                        }
                        return true;
                    }
                    return false;
                }
                else   //Purchased
                {
                    // The count does not change here. The node is only swapped with one already in
                    // slot 1.
                    if (excludeFileItemNodes.Count > 0)
                    {
                        // Example: held [A] and parked [B]; removing A leaves held [B] and parked
                        // [A], so the quantity stays 1.
                        FileItemNode firstNode = excludeFileItemNodes[0];
                        fileItemNodes.Remove(node);
                        fileItemNodes.Add(firstNode);
                        excludeFileItemNodes.Remove(firstNode);
                        excludeFileItemNodes.Add(node);
                        count = fileItemNodes.Count;
                        row.Cells[BOM_COLUMN_QUANTITY].Value = count.ToString();
                        if (count > 0)
                        {
                            row.Hidden = false;
                        }
                        return true;
                    }
                    return false;
                }
            }
            else
            {
                // For parts nothing is parked. The node is just dropped from the held list.
                count = fileItemNodes.Count;
                if (count > 0)
                {
                    if (fileItemNodes.Contains(node))
                    {
                        fileItemNodes.Remove(node);
                        count = fileItemNodes.Count;
                        row.Cells[BOM_COLUMN_QUANTITY].Value = count.ToString();
                        if (count < 1)
                        {
                            row.Hidden = true;

                        }
                        return true;
                    }
                    return false;
                }
                else
                {
                    // A part row with no nodes left is hidden and reported as unchanged.
                    row.Hidden = true;
                    return false;
                }
            }
        }

        /// <summary>
        /// Puts a node back on a row's count and returns true if the row changed. For a Purchased
        /// assembly holding nodes, the node swaps with the first held node. If the row holds none,
        /// the node is added and the row turns Built and shown. For a Built assembly the node is
        /// added only while slot 1 is not empty. For a part the node is added unless it is already
        /// present, which returns false.
        /// </summary>
        private bool AddNode(UltraGridRow row, FileItemNode node, bool isAssembly)
        {
            // Mirrors RemoveNode over the same two tag lists.
            ArrayList tag = row.Tag as ArrayList;
            List<FileItemNode> fileItemNodes = tag[0] as List<FileItemNode>;
            List<FileItemNode> excludeFileItemNodes = tag[1] as List<FileItemNode>;
            int count;

            if (isAssembly)
            {
                if (row.Cells[BOM_COLUMN_BUILT_PURCHASED].Text.Equals(BOM_COLUMN_VALUE_PURCHASED))
                {
                    if (fileItemNodes.Count > 0)
                    {
                        // The swap keeps a Purchased assembly's quantity the same while recording
                        // which occurrence is held.
                        FileItemNode firstNode = fileItemNodes[0];

                        // Example: held [A] and parked [B]; adding B leaves held [B] and parked
                        // [A], so the quantity stays 1.
                        excludeFileItemNodes.Remove(node);
                        excludeFileItemNodes.Add(firstNode);
                        fileItemNodes.Remove(firstNode);
                        fileItemNodes.Add(node);

                        count = fileItemNodes.Count;
                        row.Cells[BOM_COLUMN_QUANTITY].Value = count.ToString();
                        if (count > 0)
                        {
                            row.Hidden = false;
                        }
                    }
                    else
                    {
                        // Example: held [] and parked [A]; adding A gives held [A] and quantity 1,
                        // and the row becomes Built and visible.
                        excludeFileItemNodes.Remove(node);
                        fileItemNodes.Add(node);
                        count = fileItemNodes.Count;
                        row.Cells[BOM_COLUMN_QUANTITY].Value = count.ToString();
                        if (count > 0)
                        {
                            row.Cells[BOM_COLUMN_BUILT_PURCHASED].Value = BOM_COLUMN_VALUE_BUILD;
                            row.Hidden = false;
                        }
                    }
                    return true;
                }
                else
                {
                    // A Built row only takes a node back when something is parked. Otherwise it
                    // reports no change.
                    if (excludeFileItemNodes.Count > 0)
                    {
                        excludeFileItemNodes.Remove(node);
                        fileItemNodes.Add(node);
                        count = fileItemNodes.Count;
                        row.Cells[BOM_COLUMN_QUANTITY].Value = count.ToString();
                        if (count > 0)
                        {
                            row.Hidden = false;
                        }
                        return true;
                    }
                    return false;
                }
            }
            else
            {
                // Parts never park nodes, so a node is either held or missing.
                if (!fileItemNodes.Contains(node))
                {
                    fileItemNodes.Add(node);
                    count = fileItemNodes.Count;
                    row.Cells[BOM_COLUMN_QUANTITY].Value = count.ToString();
                    if (count > 0)
                    {
                        row.Hidden = false;
                    }
                    return true;
                }
                else //Already Exists
                {
                    return false;
                }

            }



        }

        /// <summary>
        /// Fills the Show/Hide list with one item per grid column. Internal columns are left out.
        /// Component, Quantity and BOM Level are shown but cannot be unchecked, and BOM Level is
        /// hidden outside the indented view. The list is 16 pixels tall for each item.
        /// </summary>
        private void PopulatePropertyListTool()
        {
            // With no grid there is nothing to list.
            if (this.bomGrid == null)
            {
                return;
            }

            // These columns are listed but disabled, so they cannot be hidden.
            ArrayList readOnlyPropertyTags = new ArrayList();
            readOnlyPropertyTags.Add(BOM_COLUMN_COMPONENT);
            readOnlyPropertyTags.Add(BOM_COLUMN_QUANTITY);
            readOnlyPropertyTags.Add(BOM_COLUMN_BOM_LEVEL);

            // Location is not in this list, because CreateBOMTable never creates a column for it.
            ArrayList excludePropertyTags = new ArrayList();
            excludePropertyTags.Add("DocType");
            excludePropertyTags.Add("Color");
            excludePropertyTags.Add("DocType");
            excludePropertyTags.Add("esLocation");
            excludePropertyTags.Add(BOM_COLUMN_BUILT_PURCHASED);

            // Cleared first, so another call rebuilds the list from the grid's current columns.
            gridListView.Items.Clear();

            int columnCount = this.bomGrid.DisplayLayout.Bands[0].Columns.Count;
            for (int index = 0; index < columnCount; index++)
            {
                UltraGridColumn column = this.bomGrid.DisplayLayout.Bands[0].Columns[index];
                if (column != null)
                {
                    string tag = column.Key;
                    if (excludePropertyTags != null && excludePropertyTags.Contains(tag))
                    {
                        continue;
                    }

                    // The item key is the column key, which the check handler uses to find the
                    // column.
                    UltraListViewItem listViewItem = new UltraListViewItem(tag);
                    listViewItem.Value = tag;
                    // The initial check mirrors the column's Hidden state, so items start in step
                    // with the grid.
                    listViewItem.CheckState = column.Hidden ? CheckState.Unchecked : CheckState.Checked;
                    if (readOnlyPropertyTags != null && readOnlyPropertyTags.Contains(tag))
                    {
                        listViewItem.Enabled = false;
                        if (!m_isIndented)
                        {
                            if (tag.Equals("BOM Level"))
                            {
                                listViewItem.Visible = false;
                            }
                        }
                    }
                    gridListView.Items.Add(listViewItem);
                }
            }
            int itemCount = gridListView.Items.Count;
            // Example: 8 items give a list 128 pixels tall.
            gridListView.Height = itemCount * 16;
        }

        /// <summary>
        /// BOM Level is always checked and is listed only in the indented view.
        /// </summary>
        private void ValidatePropertyToolList()
        {
            // Skipped when no BOM Level item exists, for example before the list is first filled.
            if (gridListView.Items.Exists("BOM Level"))
            {
                gridListView.Items["BOM Level"].CheckState = CheckState.Checked;
                gridListView.Items["BOM Level"].Visible = m_isIndented;
            }

        }

        protected override void Dispose(bool disposing)
        {
            // components owns the toolbars manager and every Excel exporter that GetXLS has
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The toolbar docks inside panelContainer, which PositionToolbar
        /// re-centres. The property list view becomes the drop-down of the Show/Hide Property tool.
        /// The web browser stays hidden and is used only for printing. Each tool appears twice,
        /// once in the toolbar and once in the manager with its image and caption, and the two are
        /// joined by key. Grid events, the toolbar click, list view events and the form resize are
        /// all wired here.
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
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("bomToolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("BOM", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Indented BOM", "");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("Show/Hide Property");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Edit", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save as HTML");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save as Excel");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save as HTML");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BOMDocument));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save as Excel");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("BOM", "");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Indented BOM", "");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Edit", "");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool2 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("Show/Hide Property");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            this.gridListView = new Infragistics.Win.UltraWinListView.UltraListView();
            this.bomToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.panelContainer = new System.Windows.Forms.Panel();
            this._panelContainer_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.bomLabel = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
            this.drarinixLinkLabel1 = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
            this.drarinixLinkLabel2 = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
            this.Label1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.modelNameLabl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.totalPartsLabl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.uniquePartsLabl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.bomGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomToolbarsManager)).BeginInit();
            this.panelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bomGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // gridListView
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassBottom50;
            this.gridListView.Appearance = appearance1;
            this.gridListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance2.BorderColor = System.Drawing.Color.White;
            appearance2.FontData.BoldAsString = "False";
            appearance2.FontData.Name = "Tahoma";
            appearance2.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            appearance2.ForeColorDisabled = System.Drawing.Color.Gray;
            appearance2.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.gridListView.ItemSettings.Appearance = appearance2;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.FontData.BoldAsString = "False";
            appearance3.FontData.Name = "Tahoma";
            appearance3.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            this.gridListView.ItemSettings.SelectedAppearance = appearance3;
            this.gridListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.gridListView.Location = new System.Drawing.Point(407, 200);
            this.gridListView.Name = "gridListView";
            this.gridListView.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.gridListView.Size = new System.Drawing.Size(170, 200);
            this.gridListView.TabIndex = 102;
            this.gridListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.gridListView.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.gridListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.gridListView.ViewSettingsList.MultiColumn = false;
            this.gridListView.ItemCheckStateChanged += new Infragistics.Win.UltraWinListView.ItemCheckStateChangedEventHandler(this.gridListView_ItemCheckStateChanged);
            this.gridListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridListView_MouseDown);
            // 
            // bomToolbarsManager
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassBottom50;
            this.bomToolbarsManager.Appearance = appearance4;
            this.bomToolbarsManager.DesignerFlags = 0;
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.bomToolbarsManager.DockAreaAppearance = appearance5;
            this.bomToolbarsManager.DockWithinContainer = this.panelContainer;
            this.bomToolbarsManager.ImageSizeLarge = new System.Drawing.Size(24, 24);
            this.bomToolbarsManager.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.bomToolbarsManager.LockToolbars = true;
            appearance6.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.bomToolbarsManager.MenuSettings.IconAreaAppearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.bomToolbarsManager.MenuSettings.IconAreaExpandedAppearance = appearance7;
            this.bomToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.bomToolbarsManager.ShowFullMenusDelay = 500;
            this.bomToolbarsManager.ShowQuickCustomizeButton = false;
            this.bomToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            ultraToolbar1.Text = "BOM Toolbar";
            stateButtonTool2.InstanceProps.IsFirstInGroup = true;
            popupControlContainerTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool2.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            popupControlContainerTool1,
            stateButtonTool3,
            buttonTool1,
            buttonTool2});
            this.bomToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.bomToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.bomToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.bomToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.bomToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.bomToolbarsManager.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            this.bomToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.bomToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this.bomToolbarsManager.ToolbarSettings.Appearance = appearance8;
            this.bomToolbarsManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Solid;
            this.bomToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            appearance9.BackColor = System.Drawing.Color.Silver;
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            this.bomToolbarsManager.ToolbarSettings.HotTrackAppearance = appearance9;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.bomToolbarsManager.ToolbarSettings.ToolAppearance = appearance10;
            this.bomToolbarsManager.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            appearance11.Image = resources.GetObject("appearance11.Image");
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance11;
            buttonTool3.SharedProps.Caption = "&Save as HTML";
            appearance12.Image = resources.GetObject("appearance12.Image");
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance12;
            buttonTool4.SharedProps.Caption = "&Save as Excel";
            appearance13.Image = resources.GetObject("appearance13.Image");
            stateButtonTool4.SharedProps.AppearancesSmall.Appearance = appearance13;
            stateButtonTool4.SharedProps.Caption = "&BOM";
            appearance14.Image = resources.GetObject("appearance14.Image");
            stateButtonTool5.SharedProps.AppearancesSmall.Appearance = appearance14;
            stateButtonTool5.SharedProps.Caption = "&Indented BOM";
            appearance15.Image = resources.GetObject("appearance15.Image");
            stateButtonTool6.SharedProps.AppearancesSmall.Appearance = appearance15;
            stateButtonTool6.SharedProps.Caption = "Edit";
            popupControlContainerTool2.Control = this.gridListView;
            popupControlContainerTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            appearance16.Image = resources.GetObject("appearance16.Image");
            popupControlContainerTool2.SharedProps.AppearancesSmall.Appearance = appearance16;
            popupControlContainerTool2.SharedProps.Caption = "Show/Hide Property";
            this.bomToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6,
            popupControlContainerTool2});
            this.bomToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.bomToolbarsManager_ToolClick);
            // 
            // panelContainer
            // 
            this.panelContainer.BackColor = System.Drawing.Color.Gainsboro;
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Left);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Right);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Top);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Bottom);
            this.panelContainer.Location = new System.Drawing.Point(372, -1);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(309, 36);
            this.panelContainer.TabIndex = 2;
            // 
            // _panelContainer_Toolbars_Dock_Area_Left
            // 
            this._panelContainer_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.Gainsboro;
            this._panelContainer_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panelContainer_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 36);
            this._panelContainer_Toolbars_Dock_Area_Left.Name = "_panelContainer_Toolbars_Dock_Area_Left";
            this._panelContainer_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
            this._panelContainer_Toolbars_Dock_Area_Left.ToolbarsManager = this.bomToolbarsManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Right
            // 
            this._panelContainer_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.Gainsboro;
            this._panelContainer_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panelContainer_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(309, 36);
            this._panelContainer_Toolbars_Dock_Area_Right.Name = "_panelContainer_Toolbars_Dock_Area_Right";
            this._panelContainer_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
            this._panelContainer_Toolbars_Dock_Area_Right.ToolbarsManager = this.bomToolbarsManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Top
            // 
            this._panelContainer_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.Gainsboro;
            this._panelContainer_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panelContainer_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panelContainer_Toolbars_Dock_Area_Top.Name = "_panelContainer_Toolbars_Dock_Area_Top";
            this._panelContainer_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(309, 36);
            this._panelContainer_Toolbars_Dock_Area_Top.ToolbarsManager = this.bomToolbarsManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Bottom
            // 
            this._panelContainer_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.Gainsboro;
            this._panelContainer_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panelContainer_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 36);
            this._panelContainer_Toolbars_Dock_Area_Bottom.Name = "_panelContainer_Toolbars_Dock_Area_Bottom";
            this._panelContainer_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(309, 0);
            this._panelContainer_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.bomToolbarsManager;
            // 
            // bomLabel
            // 
            appearance17.TextVAlignAsString = "Middle";
            this.bomLabel.Appearance = appearance17;
            this.bomLabel.Location = new System.Drawing.Point(5, 47);
            this.bomLabel.Name = "bomLabel";
            this.bomLabel.Size = new System.Drawing.Size(164, 20);
            this.bomLabel.TabIndex = 85;
            this.bomLabel.TabStop = true;
            this.bomLabel.Value = "<p style=\"text-align:Justify;\"><span style=\"font-family:Tahoma; font-weight:bold; font-size:+1pt;\">Model/Assembly Name&edsp;&edsp;&edsp;:</span><br/></p>";
            // 
            // drarinixLinkLabel1
            // 
            appearance18.TextVAlignAsString = "Middle";
            this.drarinixLinkLabel1.Appearance = appearance18;
            this.drarinixLinkLabel1.Location = new System.Drawing.Point(4, 73);
            this.drarinixLinkLabel1.Name = "drarinixLinkLabel1";
            this.drarinixLinkLabel1.Size = new System.Drawing.Size(164, 20);
            this.drarinixLinkLabel1.TabIndex = 86;
            this.drarinixLinkLabel1.TabStop = true;
            this.drarinixLinkLabel1.Value = "<p style=\"text-align:Justify;\"><span style=\"font-family:Tahoma; font-weight:bold;\">Total Parts in this BOM&edsp;&edsp;&edsp;&edsp;&edsp;&edsp;&edsp;:</span><br/></p>";
            // 
            // drarinixLinkLabel2
            // 
            appearance19.TextVAlignAsString = "Middle";
            this.drarinixLinkLabel2.Appearance = appearance19;
            this.drarinixLinkLabel2.Location = new System.Drawing.Point(4, 99);
            this.drarinixLinkLabel2.Name = "drarinixLinkLabel2";
            this.drarinixLinkLabel2.Size = new System.Drawing.Size(164, 20);
            this.drarinixLinkLabel2.TabIndex = 87;
            this.drarinixLinkLabel2.TabStop = true;
            this.drarinixLinkLabel2.Value = "<p style=\"text-align:Justify;\"><span style=\"font-family:Tahoma; font-weight:bold;\">Unique Parts in this BOM&edsp;&edsp;&edsp;&edsp;:</span><br/></p>";
            // 
            // Label1
            // 
            this.Label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance20.BackColor = System.Drawing.Color.Black;
            appearance20.BackColor2 = System.Drawing.Color.Black;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            this.Label1.Appearance = appearance20;
            this.Label1.Location = new System.Drawing.Point(-5, 39);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(934, 1);
            this.Label1.TabIndex = 88;
            // 
            // modelNameLabl
            // 
            appearance21.TextVAlignAsString = "Middle";
            this.modelNameLabl.Appearance = appearance21;
            this.modelNameLabl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modelNameLabl.Location = new System.Drawing.Point(175, 47);
            this.modelNameLabl.Name = "modelNameLabl";
            this.modelNameLabl.Size = new System.Drawing.Size(744, 20);
            this.modelNameLabl.TabIndex = 90;
            // 
            // totalPartsLabl
            // 
            appearance22.TextVAlignAsString = "Middle";
            this.totalPartsLabl.Appearance = appearance22;
            this.totalPartsLabl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalPartsLabl.Location = new System.Drawing.Point(175, 73);
            this.totalPartsLabl.Name = "totalPartsLabl";
            this.totalPartsLabl.Size = new System.Drawing.Size(744, 20);
            this.totalPartsLabl.TabIndex = 91;
            // 
            // uniquePartsLabl
            // 
            appearance23.TextVAlignAsString = "Middle";
            this.uniquePartsLabl.Appearance = appearance23;
            this.uniquePartsLabl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uniquePartsLabl.Location = new System.Drawing.Point(175, 99);
            this.uniquePartsLabl.Name = "uniquePartsLabl";
            this.uniquePartsLabl.Size = new System.Drawing.Size(744, 20);
            this.uniquePartsLabl.TabIndex = 92;
            // 
            // webBrowser
            // 
            this.webBrowser.Location = new System.Drawing.Point(611, 28);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(250, 250);
            this.webBrowser.TabIndex = 93;
            this.webBrowser.Visible = false;
            this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            // 
            // bomGrid
            // 
            this.bomGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance24.BackColor = System.Drawing.Color.FromArgb(77, 77, 77);
            this.bomGrid.DisplayLayout.Appearance = appearance24;
            appearance25.ForeColor = System.Drawing.Color.Azure;
            ultraGridBand1.Override.HeaderAppearance = appearance25;
            this.bomGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.bomGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.bomGrid.DisplayLayout.Override.ActiveCellAppearance = appearance26;
            appearance27.BackColor = System.Drawing.SystemColors.Highlight;
            appearance27.ForeColor = System.Drawing.Color.White;
            this.bomGrid.DisplayLayout.Override.ActiveRowAppearance = appearance27;
            this.bomGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.bomGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.bomGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.bomGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance28.BackColor = System.Drawing.Color.Snow;
            appearance28.BackColor2 = System.Drawing.Color.Snow;
            appearance28.FontData.BoldAsString = "False";
            this.bomGrid.DisplayLayout.Override.CellAppearance = appearance28;
            this.bomGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            appearance29.BackColor = System.Drawing.Color.SteelBlue;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance29.BorderColor = System.Drawing.Color.Snow;
            appearance29.FontData.BoldAsString = "True";
            appearance29.FontData.Name = "Tahoma";
            appearance29.ForeColor = System.Drawing.Color.Azure;
            appearance29.ForeColorDisabled = System.Drawing.Color.Azure;
            appearance29.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.bomGrid.DisplayLayout.Override.HeaderAppearance = appearance29;
            this.bomGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance30.BackColor = System.Drawing.Color.Transparent;
            appearance30.BackColor2 = System.Drawing.Color.Transparent;
            appearance30.FontData.BoldAsString = "True";
            appearance30.FontData.Name = "Tahoma";
            this.bomGrid.DisplayLayout.Override.RowAppearance = appearance30;
            this.bomGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.bomGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.bomGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.bomGrid.Location = new System.Drawing.Point(4, 125);
            this.bomGrid.Name = "bomGrid";
            this.bomGrid.Size = new System.Drawing.Size(916, 563);
            this.bomGrid.TabIndex = 94;
            this.bomGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.bomGrid_ClickCellButton);
            this.bomGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.bomGrid_InitializeLayout);
            this.bomGrid.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.bomGrid_CellListSelect);
            // 
            // BOMDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(924, 691);
            this.Controls.Add(this.gridListView);
            this.Controls.Add(this.bomGrid);
            this.Controls.Add(this.uniquePartsLabl);
            this.Controls.Add(this.totalPartsLabl);
            this.Controls.Add(this.modelNameLabl);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.drarinixLinkLabel2);
            this.Controls.Add(this.drarinixLinkLabel1);
            this.Controls.Add(this.bomLabel);
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.webBrowser);
            this.Name = "BOMDocument";
            this.Resize += new System.EventHandler(this.BOMDocument_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomToolbarsManager)).EndInit();
            this.panelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bomGrid)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
