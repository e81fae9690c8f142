/*
 * Runs a material assignment grid for the parts of a CAD document, and an editable grid of the
 * user's own materials kept in an XML file. A row's drop-down builds a popup tree of recent, user,
 * template and in-file materials. Picking a leaf writes its path and density to every node of that
 * part and moves the path to a shared recent list. User rows switch between view, edit and confirm
 * states by their button tooltips, with a static snapshot kept for cancel, and confirmed entries
 * are written to the XML and saved. SetMaterialInfo and SetUserMatlGrid must run before these
 * handlers.
 */
namespace DRARINIX.TalviNix.WPFUserControls
{
    #region using directives

    using DRARINIX.CADDocuments;
    using DRARINIX.LorlaLio;
    using DRARINIX.MelveTor;
    using DRARINIX.EnSuiteUIUtility;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Xml;
    using UnifiedInterop;

    #endregion

    /// <summary>
    /// Interaction logic for WPFApplyMaterialUC.xaml
    /// </summary>
    public partial class WPFApplyMaterialUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Shared by every instance of the control for the whole session. Key and value are both
        /// the full material path, such as "MY MATERIALS//Metals//Steel", with the newest at index
        /// 0 and at most 10 entries (see AddToRecentMaterials).
        /// </summary>
        public static OrderedDictionary recentMaterialDic= new OrderedDictionary() ;
        /// <summary>
        /// Static snapshot of a user-material row, taken when Add or Edit is pressed. Cancel, a
        /// rejected duplicate and SetCurrentDataToGrid copy it back into the row.
        /// </summary>
        private static MaterialInfo currrowData = null;
        /// <summary>
        /// Rows of the user-material grid. SetUserMatlGrid fills it from the XML and ends it with
        /// one blank row that serves as the add row.
        /// </summary>
        ObservableCollection<MaterialInfo> materialInfo = new ObservableCollection<MaterialInfo>();

        /// <summary>
        /// Rows of the material assignment grid, handed in through SetUserMatlGrid. The selection
        /// handlers remove a row from it once its material is set while the not-set filter box is
        /// checked.
        /// </summary>
        ObservableCollection<MaterialInfo> applyMaterialInfo = new ObservableCollection<MaterialInfo>();

        /// <summary>
        /// Parts of the CAD document with their tree nodes, set by SetMaterialInfo and looked up by
        /// name to apply or clear a material.
        /// </summary>
        List<BOMStruct> m_ComponentList = new List<BOMStruct>();

        /// <summary>
        /// Name of the part whose row button was pressed last. The tree selection handlers and
        /// ClearBtn_Click use it to find the part in m_ComponentList.
        /// </summary>
        string component_name = string.Empty;
        /// <summary>
        /// True while a user-material row is in add or edit mode. Other rows' edit and remove
        /// buttons are ignored until that row is confirmed or cancelled.
        /// </summary>
        bool editMode;
        /// <summary>
        /// Material path currently assigned to the part, read by GetSelectedMaterialInfo. The tree
        /// builders use it, together with rootCatName, CatName and selMaterialName split from it,
        /// to pick the leaf to highlight.
        /// </summary>
        string currSelMaterial = string.Empty;
        string rootCatName = string.Empty;
        string CatName = string.Empty;
        string selMaterialName = string.Empty;
        /// <summary>
        /// bAddNewRow marks that the row being edited is the blank add row, so confirming it
        /// appends a fresh blank row. isEdited marks an Edit of an existing entry whose old XML
        /// node is removed before the new one is written.
        /// </summary>
        bool bAddNewRow;
        bool isEdited;

        DRARINIX.CADDocuments.CADDocumentBase cadDocBase;

        public bool variants;
       
        public bool isAssembly;

        public bool materialExists = false;

        public bool removeMaterial = false;

        /// <summary>
        /// Never shown. It holds the current list of group names, rebuilt by UpdateMaterialGroup
        /// and copied into each group drop-down.
        /// </summary>
        ListView materialsListView = new ListView();
        string newGroup = string.Empty;
        /// <summary>
        /// SetMaterialInfo gives both paths the same value. The first is read when the user file is
        /// loaded from disk; the second is where materialXmlDoc is saved.
        /// </summary>
        public string m_myMaterialsXmlpath = string.Empty;
        public string userMaterialTypesXmlPath = string.Empty;
        /// <summary>
        /// In-memory user-material document. The add, edit, remove and category methods change it
        /// and save it to userMaterialTypesXmlPath at once, except RemoveEditedNode, which leaves
        /// saving to the caller.
        /// </summary>
        public XmlDocument materialXmlDoc;
        /// <summary>
        /// Scratch values for the row being built in SetUserMatlGrid.
        /// </summary>
        string materialName = string.Empty;
        string units = string.Empty;
        string density = string.Empty;
        string category = string.Empty;
        
        public WPFApplyMaterialUC()
        {
            // The grid is bound to the collection once, so later Add and Remove calls on
            // materialInfo show up without rebinding.
            InitializeComponent();
            userMatlGrid.ItemsSource = materialInfo;
        }

        /// <summary>
        /// This function sets the values of User Material Grid.
        /// </summary>
        public void SetUserMatlGrid(XmlDocument materialXmlDoc, ObservableCollection<MaterialInfo> materialInfo_in)
        {
            // The parameter hides the field of the same name, so rows come from the passed
            // document. Each Material under a MaterialCategory becomes one row in view mode, with
            // the Edit image and tooltip that editBtn_Click reads as the row's state.
            foreach (XmlNode categoryNode in materialXmlDoc.DocumentElement.SelectNodes("MaterialTemplate/MaterialCategory"))
            {
                foreach(XmlNode materialnode in categoryNode.SelectNodes("Material"))
                {
                    materialName = materialnode.SelectSingleNode("Name").InnerText;
                    category = categoryNode.Attributes["Category"].Value;
                    units = materialnode.SelectSingleNode("Units").InnerText;
                    density = materialnode.SelectSingleNode("DensityInUserUnits").InnerText;
                    materialInfo.Add(new MaterialInfo { Material = materialName, Group = category, Density = density, unittype = units, bShowdeleteBtn = Visibility.Visible, SetAddImage = @"../Resources/Edit.png",bClrBtn = Visibility.Hidden, SetToolTip = "Edit" });
                }
            }

            // The trailing empty row is the add row: its empty Material makes editBtn_Click treat
            // it as a new entry.
            materialInfo.Add(new MaterialInfo());
            applyMaterialInfo = materialInfo_in;
        }
        

        /// <summary>
        /// This function sets the necessary data propertieas for the material.
        /// </summary>
        public void SetMaterialInfo(CADDocumentBase cadDocBase_in, List<DRARINIX.CADDocuments.BOMStruct> m_ComponentList_in, bool isVariant, bool isAssemblyDoc_in, XmlDocument materialXmlDoc_in, string m_myMaterialsXmlpath_in)
        {
            // Stores what the handlers depend on later. It must be called before any popup, apply,
            // clear or add action, because those read cadDocBase, m_ComponentList and
            // materialXmlDoc without checks.
            cadDocBase = cadDocBase_in;
            m_ComponentList = m_ComponentList_in;
            variants = isVariant;
            isAssembly = isAssemblyDoc_in;
            materialXmlDoc = materialXmlDoc_in;
            m_myMaterialsXmlpath = m_myMaterialsXmlpath_in;
            userMaterialTypesXmlPath = m_myMaterialsXmlpath;
        }

        /// <summary>
        /// This function creates content for the dropdown button of the material apply grid.
        /// </summary>
        private void dropDownBtn_Click(object sender, RoutedEventArgs e)
        {
            Button dropDownBtn = sender as Button;
            // The button lives in a row template, so walking up the visual tree to the DataGridRow
            // gives the row's MaterialInfo and the part it stands for.
            MaterialInfo dataInfo = (MaterialInfo)FindVisualParent<DataGridRow>(dropDownBtn).DataContext;
            component_name = dataInfo.PartName;
            GetSelectedMaterialInfo();

            // Splits the assigned path for highlighting. Example: "RECENT MATERIALS//MY
            // MATERIALS//Metals//Steel" loses its prefix, then rootCatName becomes "MY MATERIALS"
            // and CatName "Metals". With a single "//", as in "A//B", the computed length is -2
            // and Math.Max makes CatName empty. A path with no "//" leaves the three values from
            // the previous click.
            if (currSelMaterial.Contains("//"))
            {
                int indx = currSelMaterial.IndexOf("//");
                string str = currSelMaterial.Substring(0, indx);
                if (str == "RECENT MATERIALS")
                {
                    currSelMaterial = currSelMaterial.Substring(indx + 2);
                }
                int ind = currSelMaterial.IndexOf("//");
                rootCatName = currSelMaterial.Substring(0, ind);
                CatName = currSelMaterial.Substring(ind + 2, Math.Max(0, currSelMaterial.LastIndexOf("//") - ind - 2));
                selMaterialName = MaterialsUtility.GetMaterialNodeName(currSelMaterial);
            }

            // The row template's Grid holds the TextBox at index 0 and the Popup at index 2, and
            // this code depends on that order.
            Grid grid = dropDownBtn.Parent as Grid;
            if (grid != null)
            {
                TextBox textBox = grid.Children[0] as TextBox;
                Popup popup = grid.Children[2] as Popup;
                popup.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;
                // A fresh tree is built on each opening, so it reflects the latest recent list,
                // user file and part material. A second click on an open popup closes it instead.
                if (!popup.IsOpen)
                {
                    System.Windows.Controls.TreeView materialTreeView = new System.Windows.Controls.TreeView();
                    // CreateRecentMaterialNodes clears the tree if it has items, so it has to run
                    // first or it would drop the sections added before it.
                    CreateRecentMaterialNodes(ref materialTreeView);
                    CreateUserMaterialTemplateNodes(ref materialTreeView);
                    CreateMaterialTemplateNodes(ref materialTreeView);
                    CreateMaterialsInFile(ref materialTreeView);
                    // The popup is 243 by 150 and sits just below the text box. StaysOpen keeps it
                    // up until the pointer leaves it or a leaf is picked.
                    popup.Width = 243;
                    popup.Height = 150;
                    popup.Child = materialTreeView;
                    popup.VerticalOffset = textBox.Height;
                    popup.StaysOpen = true;
                    popup.IsOpen = true;
                }
                else
                {
                    popup.StaysOpen = false;
                    popup.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// This function gets the material currently assigned to the selected component.
        /// </summary>
        private void GetSelectedMaterialInfo()
        {
            // Builds a fresh part list from the first root node of the document tree instead of
            // using m_ComponentList; the local list hides the field.
            DRARINIXTreeNode rootNode = ((Infragistics.Win.UltraWinTree.UltraTree)cadDocBase.GetTree()).Nodes[0] as DRARINIXTreeNode;
            List<BOMStruct> m_ComponentList = new List<BOMStruct>();
            CCECADDocumentUtilities.GetBOMStructure(rootNode, m_ComponentList, false);
            for (int i = 0; i < m_ComponentList.Count; i++)
            {
                // Reset on every pass, so the result stays empty unless a non-assembly part named
                // component_name is found. The first node's material property then stands for the
                // whole part.
                currSelMaterial = string.Empty;
                if (!m_ComponentList[i].isAssembly)
                {
                    if (m_ComponentList[i].name == component_name)
                    {
                        currSelMaterial = m_ComponentList[i].nodes[0].GetMaterialProperty();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the material tree popup when the pointer leaves it.
        /// </summary>
        private void popup_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as Popup).StaysOpen = false;
            (sender as Popup).IsOpen = false;
        }

        /// <summary>
        /// This function creates recent material nodes.
        /// </summary>
        /// <param name="materialTreeView">Recent materials treeview</param>
        private void CreateRecentMaterialNodes(ref System.Windows.Controls.TreeView materialTreeView)
        {
            // With no recent picks, the RECENT MATERIALS section is not built at all.
            if (recentMaterialDic.Count < 1)
            {
                return;
            }

            string rootNodeName = "RECENT MATERIALS";
            // Holds keys to drop after the loop, since they cannot be removed while the dictionary
            // is being enumerated. Eleven slots cover the at most ten stored entries.
            string[] seqnum = new string[11];
            int evalnum = 0;

            // Clears any items already in the tree before this section is added.
            if (materialTreeView.Items.Count > 0)
                materialTreeView.Items.Clear();
            TreeViewItem rootitem = new TreeViewItem();
            rootitem.Header = "RECENT MATERIALS";

            foreach (DictionaryEntry entry in recentMaterialDic)
            {
                string matName = entry.Key.ToString();            
                // Example: the stored path "MY MATERIALS//Metals//Steel" gives str "MY MATERIALS",
                // catName "Metals" and the tag "RECENT MATERIALS//MY MATERIALS//Metals//Steel".
                // Recentmatchildnode_Selected strips that tag back to the stored path. Each key
                // needs at least two "//", or the Substring calls throw.
                int indx = matName.IndexOf("//");
                string str = matName.Substring(0, indx);
                string catName = matName.Substring(indx + 2, matName.LastIndexOf("//") - indx - 2);
                string recentMaterialName = MaterialsUtility.GetMaterialNodeName(matName);
                string tag = rootNodeName + "//" + str + "//" + catName + "//" + recentMaterialName;
                // A user material that is no longer in the user file with the same name and
                // density is dropped from the recent list instead of being shown.
                if (str == "MY MATERIALS")
                {
                    /*BEGIN --DataMigration--1/04/2022  To check the Densities of My Materials*/
                    string densityNode = MaterialsUtility.ObtainMaterialProperty(matName, "Density");
                    if (!ExistsInMyMaterials(catName, recentMaterialName, densityNode))
                    {
                        for (int j = 0; j < recentMaterialDic.Count; j++)
                        {
                            // Indexing the ordered dictionary by position returns the value, which
                            // is the same path as the key.
                            if (recentMaterialDic[j].ToString() == matName)
                            {
                                seqnum[evalnum++] = matName;
                            }
                        }
                        continue;
                    }
                }
                TreeViewItem nd = new TreeViewItem();
                // The header shows the name with the full path in brackets, for example "Steel (MY
                // MATERIALS//Metals//Steel)".
                nd.Header = recentMaterialName + " (" + entry.Value?.ToString() + ")"; ;
                nd.Tag = tag;
                rootitem.Items.Add(nd);
                string ndheader = nd.Header.ToString();
                // Headers of 30 characters or more also get their full text as a tooltip.
                if (ndheader.Length >= 30)
                {
                    nd.ToolTip = ndheader;
                }
                nd.Selected += new System.Windows.RoutedEventHandler(Recentmatchildnode_Selected);
            }

            // Removes the stale user entries collected above, now that the enumeration is over.
            for (int i = 0; i < evalnum; i++)
            {
                string key = seqnum[i];
                recentMaterialDic.Remove(key);
            }

            /*BEGIN --DataMigration--1/04/2022 To remove RECENT MATERIALS Category node if RECENT MATERIALS node is empty*/
            if (recentMaterialDic.Count >= 1)
                materialTreeView.Items.Add(rootitem);
        }

        /// <summary>
        /// This function Creates My Materials Node
        /// </summary>
        /// <param name="MaterialTreeView">Mymaterials dictionary</param>
        private void CreateUserMaterialTemplateNodes(ref System.Windows.Controls.TreeView MaterialTreeView)
        {
            // If the user file does not exist, the MY MATERIALS section is left out.
            XmlDocument doc = new XmlDocument();
            /*BEGIN --DataMigration--1/04/2022 To Handle if the shocksuiteusermaterials.xml file doesnot exist*/
            if (!File.Exists(m_myMaterialsXmlpath))
            {
                return;
            }
            doc.Load(m_myMaterialsXmlpath);
            XmlElement root = doc.DocumentElement;
            System.Windows.Controls.TreeViewItem rootitem = new TreeViewItem();
            rootitem.Header = "MY MATERIALS";
            string rootNodeName = "MY MATERIALS";

            // Builds MY MATERIALS, then category, then material. Each leaf's tag, "MY
            // MATERIALS//Category//Name", is the path later written to the part.
            foreach (XmlNode categoryNode in root.SelectNodes("MaterialTemplate/MaterialCategory"))
            {
                TreeViewItem nd = new TreeViewItem();
                if (categoryNode != null)
                {

                    var categoryName = categoryNode.Attributes["Category"].Value;
                    nd.Header = categoryName;

                    XmlNodeList materialNodeList = categoryNode.SelectNodes("Material");
                    // Categories with no Material children are not added.
                    if (materialNodeList.Count > 0)
                    {
                        foreach (XmlNode materialNode in materialNodeList)
                        {
                            TreeViewItem chkitem = new TreeViewItem();
                            var materialname = materialNode.SelectSingleNode("Name").InnerText;
                            chkitem.Header = materialname;
                            chkitem.Tag = rootNodeName + "//" + categoryName + "//" + materialname;
                            nd.Items.Add(chkitem);
                            string chkheader = chkitem.Header.ToString();
                            if (chkheader.Length >= 30)
                            {
                                chkitem.ToolTip = chkheader;
                            }
                            chkitem.Selected += new System.Windows.RoutedEventHandler(UserMaterialNode_Selected);

                            // Highlights the leaf whose root, category and name all match the
                            // part's current material and expands its parents. "Not Set" skips the
                            // check.
                            if (currSelMaterial != "Not Set" && chkitem.Header.ToString() == selMaterialName && nd.Header.ToString() == CatName && rootitem.Header.ToString() == rootCatName)
                            {
                                chkitem.Background = System.Windows.Media.Brushes.LightSteelBlue;
                                nd.IsExpanded = true;
                                rootitem.IsExpanded = true;
                            }
                        }
                        rootitem.Items.Add(nd);
                    }
                }
            }
            /*BEGIN --DataMigration--1/04/2022 To remove My Materials Category node if My Materials node is empty*/
            if (rootitem.Items.Count == 0)
            {
                return;
            }
            MaterialTreeView.Items.Add(rootitem);
        }

        /// <summary>
        /// This function Createsmaterialtemplate nodes.
        /// </summary>
        /// <param name="materialTreeView">List of Available Materials.</param>
        private void CreateMaterialTemplateNodes(ref System.Windows.Controls.TreeView materialTreeView)
        {
            // Adds one root per template name from MaterialsUtility and groups each template's
            // materials under category nodes.
            ArrayList materialTemplateList = MaterialsUtility.GetMaterailTemplateNameList();
            
            if (materialTemplateList.Count > 0)
            {
                foreach (string str in materialTemplateList)
                {
                    System.Windows.Controls.TreeViewItem rtitem = new TreeViewItem();
                    rtitem.Header = str;
                    // The case-insensitive table made here is replaced by the one
                    // ObtainMaterialTypes returns. Its keys are material names and its values
                    // their category.
                    Hashtable materialTypeList = CollectionsUtil.CreateCaseInsensitiveHashtable();
                    materialTypeList = MaterialsUtility.ObtainMaterialTypes(str);
                    foreach (DictionaryEntry materialTypes in materialTypeList)
                    {
                        System.Windows.Controls.TreeViewItem nd = new TreeViewItem();
                        nd.Header = materialTypes.Key;
                        // Tag example: template "Metals", category "Steel" and material "S235"
                        // give "Metals//Steel//S235". A Hashtable enumerates in no fixed order, so
                        // categories appear in the order they are first met.
                        nd.Tag = str + "//" + materialTypes.Value.ToString() + "//" + materialTypes.Key.ToString();
                        System.Windows.Controls.TreeViewItem cnd = new TreeViewItem();
                        // The first material creates the first category node. Later ones reuse the
                        // category node with the same header or add a new one, so each category
                        // appears once per template.
                        if (rtitem.Items.Count == 0)
                        {
                            cnd.Header = materialTypes.Value;
                            cnd.Items.Add(nd);
                            string ndheader = nd.Header.ToString();
                            if (ndheader.Length >= 30)
                            {
                                nd.ToolTip = ndheader;
                            }
                            rtitem.Items.Add(cnd);
                        }
                        else if (rtitem.Items.Count > 0)
                        {
                            ItemCollection items = rtitem.Items;
                            bool found = false;
                            foreach (TreeViewItem treenode in items)
                            {
                                // Headers are unique by this construction, so at most one node
                                // matches.
                                if (object.Equals(treenode.Header, materialTypes.Value))
                                {
                                    cnd = treenode;
                                    found = true;
                                }
                            }

                            if (found)
                            {
                                cnd.Items.Add(nd);
                                string ndheader = nd.Header.ToString();
                                if (ndheader.Length >= 30)
                                {
                                    nd.ToolTip = ndheader;
                                }
                            }
                            else
                            {
                                cnd.Header = materialTypes.Value;
                                cnd.Items.Add(nd);
                                string ndheader = nd.Header.ToString();
                                if (ndheader.Length >= 30)
                                {
                                    nd.ToolTip = ndheader;
                                }
                                rtitem.Items.Add(cnd);
                            }
                            
                        }
                        
                        nd.Selected += new System.Windows.RoutedEventHandler(childnode_Selected);

                        // Highlights the assigned material and expands its category and template,
                        // the same way as in the MY MATERIALS section.
                        if (currSelMaterial != "Not Set")
                        {
                            if (nd.Header.ToString() == selMaterialName && cnd.Header.ToString() == CatName && rtitem.Header.ToString() == rootCatName)
                            {
                                nd.Background = System.Windows.Media.Brushes.LightSteelBlue;
                                cnd.IsExpanded = true;
                                rtitem.IsExpanded = true;
                            }
                        }
                    }

                    // The template root is added even when it has no materials.
                    materialTreeView.Items.Add(rtitem);
                    materialTypeList.Clear();
                    rtitem = null;

                }
            }
        }

        /// <summary>
        /// This function creates from file node.
        /// </summary>
        /// <param name="MaterialTreeView">Returns materialtreeview generated from the file.</param>
        private void CreateMaterialsInFile(ref System.Windows.Controls.TreeView MaterialTreeView)
        {
            // Shows the part's own material when it is a user material that no longer exists in
            // the user file with that name and density. This keeps it visible even though it
            // cannot be picked from MY MATERIALS.
            System.Windows.Controls.TreeViewItem rootitem = new TreeViewItem();
            rootitem.Header = "FROM FILE";
            // If no part has component_name, the first part is used.
            int indx = 0;
            for (int i = 0; i < m_ComponentList.Count; i++)
            {
                if (m_ComponentList[i].name == component_name)
                {
                    indx = i;
                    break;
                }
            }

            string matName = m_ComponentList[indx].nodes[0].GetMaterialProperty();

            // "Not Set" and paths without "//" add no FROM FILE section.
            if (matName != "Not Set" && matName.Contains("//"))
            {
                int i = matName.IndexOf("//");
                string str = matName.Substring(0, i);
                string catName = matName.Substring(i + 2, Math.Max(0, matName.LastIndexOf("//") - i - 2));
                // Path.GetFileName treats '/' as a separator, so it returns the text after the
                // last one: "MY MATERIALS//Metals//Steel" gives "Steel".
                string selMaterialName = Path.GetFileName(matName);
                if (str == "MY MATERIALS")
                {
                    string densityNode = MaterialsUtility.ObtainMaterialProperty(matName, "Density");
                    if (!ExistsInMyMaterials(catName, selMaterialName, densityNode))
                    {
                        // These nodes get no tag and no Selected handler, so picking them applies
                        // nothing.
                        TreeViewItem catnode = new TreeViewItem();
                        catnode.Header = catName;
                        TreeViewItem nd = new TreeViewItem();
                        nd.Header = selMaterialName;
                        nd.IsSelected = true;
                        catnode.Items.Add(nd);
                        catnode.IsExpanded = true;
                        rootitem.Items.Add(catnode);
                        rootitem.IsExpanded = true;
                        MaterialTreeView.Items.Add(rootitem);
                    }
                }
            }

            else
                return;
        }

        /// <summary>
        /// Override child Node select event
        /// </summary>
        private void childnode_Selected(object sender, RoutedEventArgs e)
        {
            // Template leaves sit three TreeViewItem levels below the TreeView (leaf, category,
            // template root), and the Popup is the TreeView's parent. The Parent walk below
            // depends on that depth.
            System.Windows.Controls.TreeViewItem select_item = sender as TreeViewItem;
            string tag = select_item.Tag.ToString();
            // tag1 keeps the full "Template//Category//Name" path that is written to the part. tag
            // is cut to the name after the last "//" for display.
            string tag1 = tag;
            // Moves this path to the front of the recent list.
            AddToRecentMaterials(tag);
            int len = tag.Length;
            int indx = tag.LastIndexOf("//");
            tag = tag.Substring(indx + 2, len - (indx + 2));
            TreeViewItem selectedNode = (TreeViewItem)select_item.Parent;

            if (selectedNode != null)
            {
                TreeViewItem node = (TreeViewItem)selectedNode.Parent;
                if (node != null)
                {
                    TreeView tree = (TreeView)node.Parent;
                    if (tree != null)
                    {
                        Popup popup = (System.Windows.Controls.Primitives.Popup)tree.Parent;
                        Grid grid = popup.Parent as Grid;
                        if (grid != null)
                        {

                            TextBox textBox = grid.Children[0] as TextBox;
                            textBox.Text = tag;

                            // The row's MaterialInfo is read from the DataContext of the event
                            // source.
                            MaterialInfo dataInfo = (MaterialInfo)(((FrameworkElement)e.Source).DataContext);
                            if (dataInfo != null)
                            {
                                dataInfo.MatName = tag;
                                dataInfo.bShowClearBtn = Visibility.Visible;
                            }

                            // With the "material not set" filter checked, a row that now has a
                            // material leaves the assignment list. Setting ItemsSource to null and
                            // back redraws the grid.
                            if (isAssembly)
                            {
                                /*BEGIN --DataMigration-- 1/04/2022 To Remove the Particular Row in Material Assignment Grid if the Material is Updated*/
                                if (ShowMaterialNotSetCheckBox.IsChecked.GetValueOrDefault())
                                {
                                    applyMaterialInfo.Remove(dataInfo);
                                    materialGrid.ItemsSource = null;
                                    materialGrid.ItemsSource = applyMaterialInfo;
                                }
                            }
                        }

                        popup.IsOpen = false;
                        popup.StaysOpen = false;
                    }
                }
            }

            // The selection is rebuilt to hold every node of the chosen part. Each node then gets
            // the material and density before the view is refreshed.
            cadDocBase.ClearSelectedEntities();
            int myIndx = 0;
            // If no part has component_name, the first part is used.
            for (int i = 0; i < m_ComponentList.Count; i++)
            {
                if (m_ComponentList[i].name == component_name)
                {
                    myIndx = i;
                    break;
                }
            }

            BOMStruct bomStruct = m_ComponentList[myIndx];
            for (int j = 0; j < bomStruct.nodes.Count; j++)
            {
                // Each node is added to the document's selection as a pair whose first value is
                // -1.
                System.Web.UI.Pair nodePair = new System.Web.UI.Pair(-1, bomStruct.nodes[j]);
                cadDocBase.AddSelectedEntity(nodePair);

                if (tag != null)
                {
                    string density = MaterialsUtility.ObtainMaterialProperty(tag1, "Density");
                    // For variants the material is added as a variant property with metric units
                    // and the STREAM value type; otherwise it is set directly on the node. The
                    // density is set in both cases.
                    if (variants)
                    {
                        UnifiedInterop.UNITS unitType = UnifiedInterop.UNITS.METRIC;
                        UnifiedInterop.VALUE_TYPE value_Type_Id = UnifiedInterop.VALUE_TYPE.STREAM;
                        bomStruct.nodes[j].Variant.AddVariantProperty(UnifiedInterop.PROPERTY.MATERIAL, tag1, unitType, value_Type_Id);
                    }
                    else
                    {
                        bomStruct.nodes[j].SetMaterialProperty(tag1);
                    }
                    bomStruct.nodes[j].SetMaterialDensity(tag1, density);

                }
            }

            cadDocBase.RefreshDisplay();
        }

        /// <summary>
        /// Override Recently Used Materials Node select event
        /// </summary>
        private void Recentmatchildnode_Selected(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TreeViewItem select_item = sender as TreeViewItem;
            string tag = select_item.Tag.ToString();

            // Recent tags carry the stored path after the prefix. Example: "RECENT MATERIALS//MY
            // MATERIALS//Metals//Steel" gives tag11 and tag1 "MY MATERIALS//Metals//Steel", the
            // display name "Steel", and the text "Steel (MY MATERIALS//Metals//Steel)".
            string tag1 = tag;
            int len = tag.Length;
            int indx = tag.IndexOf("//");
            string tag11 = tag.Substring(indx + 2, len - (indx + 2));
            tag1 = tag1.Substring(indx + 2);
            // The full tag starts with "RECENT MATERIALS", so AddToRecentMaterials returns at once
            // and the recent order stays unchanged.
            AddToRecentMaterials(tag);
            int indx1 = tag11.LastIndexOf("//");
            tag = tag11.Substring(indx1 + 2);
            string materialNameOutsideBrackets = tag + " (" + tag11 + ")";
            // Recent leaves sit directly under the root, so the Popup is reached in one Parent
            // step fewer than for template leaves.
            TreeViewItem selectedNode = (TreeViewItem)select_item.Parent;

            if (selectedNode != null)
            {
                TreeView tree = (TreeView)selectedNode.Parent;
                if (tree != null)
                {
                    Popup popup = (System.Windows.Controls.Primitives.Popup)tree.Parent;
                    Grid grid = popup.Parent as Grid;
                    if (grid != null)
                    {

                        TextBox textBox = grid.Children[0] as TextBox;
                        textBox.Text = materialNameOutsideBrackets;

                        MaterialInfo dataInfo = (MaterialInfo)(((FrameworkElement)e.Source).DataContext);
                        if (dataInfo != null)
                        {
                            dataInfo.MatName = materialNameOutsideBrackets;
                            dataInfo.bShowClearBtn = Visibility.Visible;
                        }
                        if (isAssembly)
                        {
                            /*BEGIN --DataMigration-- 1/04/2022 To Remove the Particular Row in Material Assignment Grid if the Material is Updated*/
                            if (ShowMaterialNotSetCheckBox.IsChecked.GetValueOrDefault())
                            {
                                applyMaterialInfo.Remove(dataInfo);
                                materialGrid.ItemsSource = null;
                                materialGrid.ItemsSource = applyMaterialInfo;                                
                            }
                        }
                    }
                    popup.IsOpen = false;
                    popup.StaysOpen = false;
                }
            }

            // Applies the stored path tag1, not the displayed text, to every node of the part, as
            // childnode_Selected does.
            cadDocBase.ClearSelectedEntities();
            int myIndx = 0;
            for (int i = 0; i < m_ComponentList.Count; i++)
            {
                if (m_ComponentList[i].name == component_name)
                {
                    myIndx = i;
                    break;
                }
            }

            BOMStruct bomStruct = m_ComponentList[myIndx];
            for (int j = 0; j < bomStruct.nodes.Count; j++)
            {
                System.Web.UI.Pair nodePair = new System.Web.UI.Pair(-1, bomStruct.nodes[j]);
                cadDocBase.AddSelectedEntity(nodePair);

                if (tag != null)
                {
                    string density = MaterialsUtility.ObtainMaterialProperty(tag1, "Density");
                    if (variants)
                    {
                        UnifiedInterop.UNITS unitType = UnifiedInterop.UNITS.METRIC;
                        UnifiedInterop.VALUE_TYPE value_Type_Id = UnifiedInterop.VALUE_TYPE.STREAM;
                        bomStruct.nodes[j].Variant.AddVariantProperty(UnifiedInterop.PROPERTY.MATERIAL, tag1, unitType, value_Type_Id);
                    }
                    else
                    {
                        bomStruct.nodes[j].SetMaterialProperty(tag1);
                    }
                    bomStruct.nodes[j].SetMaterialDensity(tag1, density);

                }

            }

            cadDocBase.RefreshDisplay();
        }

        /// <summary>
        /// Override For User material node select event
        /// </summary>
        private void UserMaterialNode_Selected(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TreeViewItem select_item = sender as TreeViewItem;
            string tag = select_item.Tag.ToString();

            // Example: "MY MATERIALS//Metals//Steel" keeps that full path in tag1 for the part and
            // shows "Steel"; tag11 is "Metals//Steel".
            string tag1 = tag;
            int len = tag.Length;
            int indx = tag.IndexOf("//");
            string tag11 = tag.Substring(indx + 2, len - (indx + 2));
            AddToRecentMaterials(tag);
            int indx1 = tag11.LastIndexOf("//");
            tag = tag11.Substring(indx1 + 2);
            // User leaves are as deep as template leaves (leaf, category, root, TreeView, Popup),
            // so the walk takes the same steps.
            TreeViewItem selectedNode = (TreeViewItem)select_item.Parent;

            if (selectedNode != null)
            {
                TreeViewItem node = (TreeViewItem)selectedNode.Parent;
                if (node != null)
                {
                    TreeView tree = (TreeView)node.Parent;
                    if (tree != null)
                    {
                        Popup popup = (System.Windows.Controls.Primitives.Popup)tree.Parent;
                        Grid grid = popup.Parent as Grid;
                        if (grid != null)
                        {
                            TextBox textBox = grid.Children[0] as TextBox;
                            textBox.Text = tag;

                            MaterialInfo dataInfo = (MaterialInfo)(((FrameworkElement)e.Source).DataContext);
                            if (dataInfo != null)
                            {
                                dataInfo.MatName = tag;
                                dataInfo.bShowClearBtn = Visibility.Visible;
                            }

                            if (isAssembly)
                            {
                                /*BEGIN --DataMigration-- 1/04/2022 To Remove the Particular Row in Material Assignment Grid if the Material is Updated*/
                                if (ShowMaterialNotSetCheckBox.IsChecked.GetValueOrDefault())
                                {
                                    applyMaterialInfo.Remove(dataInfo);
                                    materialGrid.ItemsSource = null;
                                    materialGrid.ItemsSource = applyMaterialInfo;
                                }
                            }
                        }
                        popup.IsOpen = false;
                        popup.StaysOpen = false;
                    }
                }
            }

            // Uses the same apply steps as childnode_Selected and writes the full "MY
            // MATERIALS//..." path to each node.
            cadDocBase.ClearSelectedEntities();
            int myIndx = 0;
            for(int i=0; i < m_ComponentList.Count; i++)
            {
                if (m_ComponentList[i].name == component_name)
                {
                    myIndx = i;
                    break;
                }
            }

            BOMStruct bomStruct = m_ComponentList[myIndx];
            for (int j = 0; j < bomStruct.nodes.Count; j++)
            {
                System.Web.UI.Pair nodePair = new System.Web.UI.Pair(-1, bomStruct.nodes[j]);
                cadDocBase.AddSelectedEntity(nodePair);
                if (tag != null) 
                {
                    string density = MaterialsUtility.ObtainMaterialProperty(tag1, "Density");
                    if (variants)
                    {
                        UnifiedInterop.UNITS unitType = UnifiedInterop.UNITS.METRIC;
                        UnifiedInterop.VALUE_TYPE value_Type_Id = UnifiedInterop.VALUE_TYPE.STREAM;
                        bomStruct.nodes[j].Variant.AddVariantProperty(UnifiedInterop.PROPERTY.MATERIAL, tag1, unitType, value_Type_Id);
                    }
                    else
                    {
                            bomStruct.nodes[j].SetMaterialProperty(tag1);
                    }
                    bomStruct.nodes[j].SetMaterialDensity(tag1, density);
                }
                
            }

            cadDocBase.RefreshDisplay();
        }

        /// <summary>
        /// This function Adds the material to recent materials category.
        /// </summary>
        private void AddToRecentMaterials(string matName)
        {
            // Paths from "FROM FILE" or "RECENT MATERIALS" are not stored. matName must contain
            // "//", or the Substring call throws.
            int index = matName.IndexOf("//");
            string node_name = matName.Substring(0, index);
            if (node_name == "FROM FILE" || node_name == "RECENT MATERIALS")
                return;

            // A repeated pick moves to the front instead of being added twice.
            if (recentMaterialDic.Contains(matName))
            {
                recentMaterialDic.Remove(matName);
            }
            recentMaterialDic.Insert(0, matName, matName);

            // Keeps ten entries. Example: with ten stored, a new path goes to index 0, and the
            // oldest, now at index 10, is removed.
            if (recentMaterialDic.Count > 10)
            {
                recentMaterialDic.RemoveAt(10);
            }
        }

        /// <summary>
        /// This function is used to clear the material assigned to the current docuement.
        /// </summary>
        private void ClearBtn_Click(object sender, RoutedEventArgs e)
        {
            Button clearBtn = sender as Button;
            MaterialInfo dataInfo = (MaterialInfo)FindVisualParent<DataGridRow>(clearBtn).DataContext;
            component_name = dataInfo.PartName;

           

            // Resets the row to "Not Set" and hides its clear button. It then removes the material
            // property from the first node of the part with that name, from the variant when
            // variants is set, otherwise from the file item behind the node.
            if (clearBtn != null)
            {
                dataInfo.MatName = "Not Set";
                dataInfo.bShowClearBtn = Visibility.Hidden;
                FileItemNode selectedNode = null;
                foreach (BOMStruct part in m_ComponentList)
                {
                    if (part.name == component_name)
                    {
                        selectedNode = part.nodes[0];
                        break;
                    }
                }
                if (selectedNode != null)
                {
                    
                    if (variants)
                       selectedNode.Variant.RemoveVariantProperty(false, DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.MATERIAL));
                    else
                        (selectedNode.OriginalDataObject as FileItemObject).RemoveProperty(false, DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.MATERIAL));

                    
                }
            }
        }

        /// <summary>
        /// In the group cell's Grid, the TextBox is at index 0, the drop button at 1, the DockPanel
        /// with OK and clear at 2, and the Popup at 3.
        /// </summary>
        private void grpcomboButton_Click(object sender, RoutedEventArgs e)
        {
            (sender as Button).Visibility = Visibility.Visible;
            Grid grid = (sender as Button).Parent as Grid;
            if (grid != null)
            {
                TextBox textBox = grid.Children[0] as TextBox;
                Popup popup = grid.Children[3] as Popup;
                popup.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;
                if (!popup.IsOpen)
                {
                    System.Windows.Controls.ListView listviewBox = new System.Windows.Controls.ListView();
                    // The group list is rebuilt from the XML categories on each opening.
                    CreateMaterialGroup(ref listviewBox, newGroup);
                    popup.Width = 105;
                    popup.Child = listviewBox;
                    popup.VerticalOffset = textBox.Height;
                    popup.StaysOpen = true;
                    popup.IsOpen = true;
                }
                else if (popup.IsOpen)
                {
                    popup.StaysOpen = false;
                    popup.IsOpen = false;
                }

            }

        }

        /// <summary>
        /// This function is used to create the content for the materialgroup dropdown in material template.
        /// </summary>
        private void CreateMaterialGroup(ref System.Windows.Controls.ListView lview, string newGroup)
        {
            // Copies the group names from the shared list and then appends "New Group...", which
            // MaterialGroup_SelectionChanged treats as a request to type a new name.
            UpdateMaterialGroup(materialsListView, newGroup);

            int size = materialsListView.Items.Count;
            if (size != 0)
            {
                for (int i = 0; i < size; i++)
                {
                    var item = materialsListView.Items.GetItemAt(i);
                    lview.Items.Add(item);
                }
            }

            lview.Items.Add("New Group...");
            lview.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(MaterialGroup_SelectionChanged);
        }

        /// <summary>
        /// This function updates the group list in the dropdown.
        /// </summary>
        private void UpdateMaterialGroup(ListView lmatview, string newGroup)
        {
            // Rebuilds the list from the XML categories in document order. A typed group not yet
            // in the XML is added once at the end, and blank names are skipped.
            lmatview.Items.Clear();
            foreach (XmlNode categoryNode in materialXmlDoc.DocumentElement.SelectNodes("MaterialTemplate/MaterialCategory"))
            {
                lmatview.Items.Add(categoryNode.Attributes["Category"].Value);
            }
            if (!string.IsNullOrWhiteSpace(newGroup) && !lmatview.Items.Contains(newGroup))
            {
                lmatview.Items.Add(newGroup);
            }
        }

        /// <summary>
        /// This function is used to set the value of the material group/category selected from the dropdown.
        /// </summary>
        private void MaterialGroup_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ListView listview = sender as ListView;
            string sourceListText = listview.SelectedItem.ToString();

            if (listview != null)
            {
                Popup popup = (System.Windows.Controls.Primitives.Popup)listview.Parent;
                Grid grid = popup.Parent as Grid;
                // The DockPanel at index 2 holds the OK button at index 0 and the clear button at
                // index 1.
                DockPanel dock = (DockPanel)grid.Children[2];

                if (grid != null)
                {
                    TextBox textBox = grid.Children[0] as TextBox;
                    MaterialInfo dataInfo = (MaterialInfo)(((FrameworkElement)e.Source).DataContext);

                    // "New Group..." shows the panel with only the clear button and empties the
                    // box so a name can be typed; grpcomboTextBox_TextChanged then manages the
                    // buttons. "General" is set directly, and any other group hides both buttons
                    // before it is set.
                    if (sourceListText == "New Group...")
                    {
                        dock.Visibility = Visibility.Visible;
                        dock.Children[0].Visibility = Visibility.Hidden;
                        dock.Children[1].Visibility = Visibility.Visible;
                        textBox.Text = "";
                    }
                    else if (sourceListText == "General")
                    {
                        textBox.Text = sourceListText;
                        if (dataInfo != null)
                        {
                            dataInfo.Group = textBox.Text;
                        }
                    }
                    else
                    {
                        dataInfo.bOkBtn = dock.Children[0].Visibility = Visibility.Hidden;
                        dataInfo.bClrBtn = dock.Children[1].Visibility = Visibility.Hidden;

                        textBox.Text = sourceListText;
                        if (dataInfo != null)
                        {
                            dataInfo.Group = textBox.Text;
                        }
                    }

           
                    // Puts the row's name and density cells, children 0 and 2 of the cells panel,
                    // back into edit mode so the row stays editable after the group choice.
                    var dockPanel = FindVisualChild<DataGridCellsPanel>(FindVisualParent<DataGridRow>(textBox));
                    if (dockPanel != null)
                    {
                        var materialCell = (DataGridCell)dockPanel.Children[0];
                        var DoubleValCell = (DataGridCell)dockPanel.Children[2];
                        materialCell.IsEditing = true;
                        DoubleValCell.IsEditing = true;                            
                    }
                }

                popup.IsOpen = false;
                popup.StaysOpen = false;
            }

        }

        private void grpokButton_Click(object sender, RoutedEventArgs e)
        {
            // Confirms a typed new group: stores it, hides OK and clear, and shows the drop
            // button. It then refreshes the shared group list and creates and saves the category
            // in the XML, before the material itself is confirmed.
            MaterialInfo dataInfo = (MaterialInfo)(((FrameworkElement)e.Source).DataContext);
            DockPanel dockpanel = (sender as Button).Parent as DockPanel;
            Grid grid = dockpanel.Parent as Grid;
            if (grid != null)
            {
                TextBox textBox = grid.Children[0] as TextBox;
                dataInfo.Group = textBox.Text;
                dataInfo.bOkBtn = dockpanel.Children[0].Visibility = Visibility.Hidden;
                dataInfo.bClrBtn = dockpanel.Children[1].Visibility = Visibility.Hidden;
                dataInfo.bDropBtn = grid.Children[1].Visibility = Visibility.Visible;
            }

            // The list box built here is never shown; the call refreshes materialsListView with
            // the new group.
            ListView materialCatlistBox = new ListView();
            CreateMaterialGroup(ref materialCatlistBox, dataInfo.Group);

            CreateCategoryNode(dataInfo.Group);
        }

        private void grpclrButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears the typed group and returns the cell to drop-down mode.
            MaterialInfo dataInfo = (MaterialInfo)(((FrameworkElement)e.Source).DataContext);
            DockPanel dockpanel = (sender as Button).Parent as DockPanel;
            Grid grid = dockpanel.Parent as Grid;
            if (grid != null)
            {
                TextBox textBox = grid.Children[0] as TextBox;
                textBox.Text = "";
                dataInfo.Group = textBox.Text;
                dataInfo.bOkBtn = dockpanel.Children[0].Visibility = Visibility.Hidden;
                dataInfo.bClrBtn = dockpanel.Children[1].Visibility = Visibility.Hidden;
                dataInfo.bDropBtn = grid.Children[1].Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows the drop button when the group text box gets focus.
        /// </summary>
        private void grpcomboTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (((TextBox)sender).Parent as Grid).Children[1].Visibility = Visibility.Visible;
        }

        private void grpcomboTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Keeps the name and density cells editing when focus leaves the group box.
            var parentDataRow = FindVisualParent<DataGridRow>((TextBox)sender);
            var dockPanel = FindVisualChild<DataGridCellsPanel>(parentDataRow);
            if (dockPanel != null)
            {
                var materialCell = (DataGridCell)dockPanel.Children[0];
                var DoubleValCell = (DataGridCell)dockPanel.Children[2];
                materialCell.IsEditing = true;
                DoubleValCell.IsEditing = true;
            }

        }

        private void grpcomboTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            DockPanel dockPanel = (textBox.Parent as Grid).Children[2] as DockPanel;
            MaterialInfo dataInfo = (MaterialInfo)(((FrameworkElement)e.Source).DataContext);
            // Any text other than "General" is stored as the group at once and shows OK and clear.
            // Empty or blank text then hides OK again and leaves clear visible.
            if (textBox.Text != "General")
            {
                dataInfo.Group = textBox.Text;
                var okBtn = dockPanel.Children[0] as Button;
                if (okBtn != null)
                {
                    okBtn.Visibility = Visibility.Visible;
                }
                var clearBtn = dockPanel.Children[1] as Button;
                if (clearBtn != null)
                {
                    clearBtn.Visibility = Visibility.Visible;
                }
            }
            if (String.IsNullOrWhiteSpace(textBox.Text))
            {
                var okBtn = dockPanel.Children[0] as Button;
                if (okBtn != null)
                {
                    okBtn.Visibility = Visibility.Hidden;
                }
            }
        }

        private void Density_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects any typed text that contains a character other than a digit, '.' or '-'.
            // "7a" is refused, but "-" and "." pass, so the confirm step still checks that the
            // value parses.
            Regex regex = new Regex("[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// In the unit cell's Grid, the TextBox is at index 0, the drop button at 1 and the Popup
        /// at 2.
        /// </summary>
        private void unitcomboButton_Click(object sender, RoutedEventArgs e)
        {
            (sender as Button).Visibility = Visibility.Visible;
            Grid grid = (sender as Button).Parent as Grid;
            if (grid != null)
            {
                TextBox textBox = grid.Children[0] as TextBox;
                Popup popup = grid.Children[2] as Popup;
                popup.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;
                if (!popup.IsOpen)
                {
                    System.Windows.Controls.ListView listviewBox = new System.Windows.Controls.ListView();
                    CreateListView(ref listviewBox);
                    popup.Width = 95;
                    popup.Height = listviewBox.Height;
                    popup.Child = listviewBox;
                    popup.VerticalOffset = textBox.Height;
                    popup.StaysOpen = true;
                    popup.IsOpen = true;
                }
                else if (popup.IsOpen)
                {
                    popup.StaysOpen = false;
                    popup.IsOpen = false;
                }
                // Keeps the name and density cells editing while units are picked.
                var parentDataRow = FindVisualParent<DataGridRow>(textBox);
                var dockPanel = FindVisualChild<DataGridCellsPanel>(parentDataRow);
                if (dockPanel != null)
                {
                    var materialCell = (DataGridCell)dockPanel.Children[0];
                    var DoubleValCell = (DataGridCell)dockPanel.Children[2];
                    materialCell.IsEditing = true;
                    DoubleValCell.IsEditing = true;
                }
            }
        }

        private void unitcomboTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (((TextBox)sender).Parent as Grid).Children[1].Visibility = Visibility.Visible;
        }

        private void unitcomboTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var parentDataRow = FindVisualParent<DataGridRow>((TextBox)sender);
            var dockPanel = FindVisualChild<DataGridCellsPanel>(parentDataRow);
            if (dockPanel != null)
            {
                var materialCell = (DataGridCell)dockPanel.Children[0];
                var DoubleValCell = (DataGridCell)dockPanel.Children[2];
                materialCell.IsEditing = true;
                DoubleValCell.IsEditing = true;
            }
        }

        /// <summary>
        /// This function is used to create the listview for unittype dropdown.
        /// </summary>
        private void CreateListView(ref System.Windows.Controls.ListView lview)
        {
            // These strings must match the cases in GetDensityInMetricSystem, which converts the
            // density by them.
            lview.Items.Add("Kg/m^3");
            lview.Items.Add("gm/mm^3");
            lview.Items.Add("gm/cm^3");
            lview.Items.Add("pound/inch^3");
            lview.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(UnitType_SelectionChanged);
        }

        /// <summary>
        /// This function sets the selected unit type to the density cell.
        /// </summary>
        private void UnitType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ListView listview = sender as ListView;
            string sourceListText = listview.SelectedItem.ToString();

            if (listview != null)
            {
                Popup popup = (System.Windows.Controls.Primitives.Popup)listview.Parent;
                Grid grid = popup.Parent as Grid;
                if (grid != null)
                {
                    TextBox textBox = grid.Children[0] as TextBox;
                    // Shows the chosen unit in the cell and stores it on the row.
                    textBox.Text = sourceListText;
                    MaterialInfo dataInfo = (MaterialInfo)(((FrameworkElement)e.Source).DataContext);
                    if (dataInfo != null)
                    {
                        dataInfo.unittype = sourceListText;
                    }
                }

                popup.IsOpen = false;
                popup.StaysOpen = false;

            }
        }


        #region Widgets Interaction and Add Action

        /// <summary>
        /// This function is used to add or edit the material in the user material data grid.
        /// </summary>
        private void editBtn_Click(object sender, RoutedEventArgs e)
        {
            // The button's state is read from its image tooltip: "Add" or "Edit" enter edit mode,
            // and "Confirm" validates and saves. While editMode is set, only a button showing
            // "Confirm" responds.
            Button editbtn = sender as Button;
            if (editbtn != null)
            {
                DataGridRow dataGridRow = FindVisualParent<DataGridRow>(editbtn);
                MaterialInfo dataInfo = (MaterialInfo)dataGridRow.DataContext;
                Image editImage = editbtn.Content as Image;
                if (editMode && editImage.ToolTip.ToString() != "Confirm")
                {
                    return;
                }

                if (dataInfo != null)
                {
                    if (editImage.ToolTip.ToString() == "Add" || editImage.ToolTip.ToString() == "Edit")
                    {
                        // Snapshot of the row before editing, so Cancel or a rejected duplicate
                        // can restore it.
                        currrowData = null;
                        currrowData = new MaterialInfo();
                        currrowData.Material = dataInfo.Material;
                        currrowData.Group = dataInfo.Group;
                        currrowData.Density = dataInfo.Density;

                        currrowData.unittype = dataInfo.unittype;
                        currrowData.unitComboBtn = dataInfo.unitComboBtn;
                        currrowData.bShowdeleteBtn = dataInfo.bShowdeleteBtn;

                        currrowData.SetAddImage = dataInfo.SetAddImage;
                    }
                }

                if (editImage.ToolTip.ToString() == "Add" || editImage.ToolTip.ToString() == "Edit")
                {
                    if (editImage.ToolTip.ToString() == "Edit")
                    { isEdited = true; }
                    // An empty name marks the blank add row.
                    if (string.IsNullOrEmpty(dataInfo.Material))
                    {
                        bAddNewRow = true;
                    }
                    // Unlocks the grid for editing; Confirm or Cancel locks it again.
                    userMatlGrid.IsReadOnly = false;
                    editMode = true;
                    var dockPanel = FindVisualChild<DataGridCellsPanel>(dataGridRow);

                    // The cells panel's children are name 0, group 1, density 2 and units 3,
                    // followed by the edit and remove buttons as the last two. With six children
                    // the loop visits 3 down to 0 and opens cells 2 and 0. Cells 1 and 3 are
                    // template cells, enabled through their Grids below.
                    int childCount = dockPanel.Children.Count;
                    if (dockPanel != null)
                    {
                        for (int i = childCount - 3; i >= 0; i--)
                        {
                            if (i == 1 || i == 3)
                                continue;
                            var dataGridCell = dockPanel.Children[i] as DataGridCell;
                            dataGridCell.IsEditing = true;
                            dataGridCell.Opacity = 1.0;
                        }

                        // The edit button now shows the add image with the tooltip "Confirm".
                        // SetAddImage records the image on the row, and SetCurrentDataToGrid uses
                        // it to find the row in edit.
                        editImage.ToolTip = "Confirm";
                        string imgPath = @"../Resources/addBtn.png";
                        editImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(imgPath, UriKind.Relative));
                        dataInfo.SetAddImage = @"../Resources/addBtn.png";
                       
                        
                        dataInfo.bShowdeleteBtn = Visibility.Visible;

                        var groupcell = (DataGridCell)dockPanel.Children[1];
                        var unitcell = (DataGridCell)dockPanel.Children[3];

                        Grid groupGrid = FindVisualChild<Grid>(groupcell);
                        if (groupGrid != null)
                        {
                            groupGrid.IsEnabled = true;
                        }
                        Grid unitGrid = FindVisualChild<Grid>(unitcell);
                        if (unitGrid != null)
                        {
                            unitGrid.IsEnabled = true;
                        }

                        // The last cell's image becomes "Cancel", which RemoveBtn_Click reads to
                        // restore the snapshot.
                        var removeCell = FindVisualChild<Image>(dockPanel.Children[(childCount - 1)] as DataGridCell);
                        if (removeCell != null)
                        {
                            removeCell.ToolTip = "Cancel";
                            string cancelPath = @"../Resources/close.gif";
                            removeCell.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(cancelPath, UriKind.Relative));
                        }

                        var materialCell = (DataGridCell)dockPanel.Children[0];
                        materialCell.Focus();
                        userMatlGrid.BeginEdit();
                    }
                }
                else if (editImage.ToolTip.ToString() == "Confirm")
                {
                    var dockPanel = FindVisualChild<DataGridCellsPanel>(dataGridRow);
                    var groupcell = (DataGridCell)dockPanel.Children[1];
                    var groupGrid = FindVisualChild<Grid>(groupcell);
                    var groupTextBox = FindVisualChild<TextBox>(groupGrid);

                    var unitcell = (DataGridCell)dockPanel.Children[3];
                    var unitGrid = FindVisualChild<Grid>(unitcell);
                    var unitTextBox = FindVisualChild<TextBox>(unitGrid);

                    // All four fields must be present, and the density a number (the input filter
                    // lets a lone "-" or "." through). The name and density are checked on the
                    // bound data, and the group and units on the visible text boxes, because those
                    // template cells do not commit through the grid.
                    double typedDensity;
                    bool densityIsNumber = double.TryParse(dataInfo.Density, NumberStyles.Float, CultureInfo.InvariantCulture, out typedDensity);
                    if (string.IsNullOrEmpty(dataInfo.Material) || string.IsNullOrWhiteSpace(groupTextBox.Text) || !densityIsNumber || string.IsNullOrEmpty(unitTextBox.Text))
                    {
                        // The row stays in edit mode with editMode still set. Focus goes to the
                        // first missing field in the order name, group, density, units.
                        GeneralUI.ActivateWarningMsgWnd(null, "Add/Edit Material", "Data Incomplete", "The data provided is incomplete. Please fill all the fields.");
                        if (dockPanel != null)
                        {
                            var materialCell = (DataGridCell)dockPanel.Children[0];
                            if (!string.IsNullOrEmpty(dataInfo.Material))
                            {
                                if (string.IsNullOrEmpty(groupTextBox.Text))
                                {
                                    groupTextBox.Focus();
                                }
                                else if (!densityIsNumber)
                                {
                                    var densityCell = (DataGridCell)dockPanel.Children[2];
                                    densityCell.Focus();
                                }
                                else if (string.IsNullOrEmpty(unitTextBox.Text))
                                {
                                    unitTextBox.Focus();
                                }
                             }
                            else
                            {
                                materialCell.Focus();
                                materialCell.IsEditing = true;
                            }
                        }
                     }
                    else
                    {
                        // Returns the row to view mode: the icons go back to Edit and Remove,
                        // cells 0 and 2 are dimmed and leave edit mode, and the group and unit
                        // Grids are disabled.
                        editImage.ToolTip = "Edit";
                        string editPath = @"../Resources/Edit.png";
                        editImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(editPath, UriKind.Relative));
                        dataInfo.SetAddImage = @"../Resources/Edit.png";

                        int childCount = dockPanel.Children.Count;

                        var removeCell = (DataGridCell)dockPanel.Children[(childCount - 1)];
                        // With six children the loop visits 0 to 3 and closes cells 0 and 2.
                        for (int i = 0; i < childCount - 2; i++)
                        {
                            if (i == 1 || i == 3)
                                continue;
                            var dataGridCell = dockPanel.Children[i] as DataGridCell;
                            dataGridCell.IsEditing = false;
                            dataGridCell.Opacity = 0.5;
                        }

                        var removeImage = FindVisualChild<Image>(removeCell);
                        if (removeImage != null)
                        {
                            removeImage.ToolTip = "Remove";
                            string removePath = @"../Resources/Exit.png";
                            removeImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(removePath, UriKind.Relative));
                        }
                        // A new group other than "General" is added to the shared group list.
                        if (groupTextBox.Text != "General")
                        {
                            UpdateMaterialGroup(materialsListView, groupTextBox.Text);
                        }

                        if (groupGrid != null)
                        {

                            groupGrid.Children[1].Visibility = Visibility.Hidden;
                            groupGrid.IsEnabled = false;
                        }
                        if (unitGrid != null)
                        {
                            unitGrid.Children[1].Visibility = Visibility.Hidden;
                            
                            unitGrid.IsEnabled = false;
                        }


                        // Commits the row before the XML is written, so dataInfo holds the typed
                        // name and density.
                        userMatlGrid.CommitEdit(DataGridEditingUnit.Row, true);
                        // After a new row is confirmed, a fresh blank add row goes at the end.
                        if (bAddNewRow)
                        {
                            materialInfo.Add(new MaterialInfo());
                            bAddNewRow = false;
                        }

                        // Locks the grid again, so cells open for editing only through the edit
                        // button.
                        userMatlGrid.IsReadOnly = true;

                        // For an edit, the old entry is removed by its previous name, in its own
                        // category, before the new one is created. This keeps an unchanged name
                        // from being taken as a duplicate. The document as it was is kept to put
                        // back if the new name is one.
                        string documentBeforeEdit = null;
                        if (isEdited)
                        {
                            documentBeforeEdit = materialXmlDoc.OuterXml;
                            RemoveEditedNode(currrowData.Material, currrowData.Group);
                            isEdited = false;
                        }

                        // Creates the category if needed and saves it. The material is then added
                        // under it, with the case-insensitive duplicate check.
                        CreateCategoryNode(groupTextBox.Text);

                        CreateMaterialNode(dataInfo.Material, unitTextBox.Text, dataInfo.Density, groupTextBox.Text, ref materialExists);

                        // On a duplicate name a new row is dropped from the grid, and an edited
                        // row gets back its old entry in the XML and its old values.
                        if (materialExists)
                        {
                            if (documentBeforeEdit != null)
                            {
                                materialXmlDoc.LoadXml(documentBeforeEdit);
                                materialXmlDoc.Save(userMaterialTypesXmlPath);
                                dataInfo.Material = currrowData.Material;
                                dataInfo.Group = currrowData.Group;
                                dataInfo.Density = currrowData.Density;
                                dataInfo.unittype = currrowData.unittype;
                            }
                            else
                                materialInfo.Remove(dataInfo);
                        }

                        // editMode is cleared even after a duplicate, since the row was already
                        // returned to view mode above.
                        editMode = false;
                    }
                }
                e.Handled = true;
            }
        }

       

        /// <summary>
        /// This function is used to add material to the existing usermaterialtemplates list.
        /// </summary>
        private bool CreateMaterialNode(string materialname, string units, string density, string category, ref bool materialExists)
        {
            // The category must already exist, because the duplicate check reads its children;
            // editBtn_Click runs CreateCategoryNode first.
            materialExists = false;
            XmlNode node = GetCategoryNode(category);
            // The duplicate check ignores case and trims the new name. On a match it shows an
            // error and sets materialExists to true without changing the document.
            if (IsMaterialExists(node, materialname))
            {
                var message = "\"" + materialname + "\"";
                var msgheading = "\"" + category + "\"";
                GeneralUI.ActivateErrorMsgWnd(null, "Add Material", "Unable to Add Material", "A material with name " + message + "already exists in" + msgheading + "group.");
                materialExists = true;
                return false;
            }

            // Stores Density converted to kg/m^3, Units as chosen and DensityInUserUnits as typed;
            // SetUserMatlGrid reads back the last two. Example: "2" in "gm/cm^3" stores Density
            // "2000".
            XmlNode newMaterialNode = materialXmlDoc.CreateElement("Material");
            XmlNode newMaterialNameNode = materialXmlDoc.CreateElement("Name");
            newMaterialNameNode.InnerText = materialname;
            XmlNode newMaterialDensityNode = materialXmlDoc.CreateElement("Density");
            newMaterialDensityNode.InnerText = GetDensityInMetricSystem(density, units);
            XmlNode newMaterialUnitsNode = materialXmlDoc.CreateElement("Units");
            newMaterialUnitsNode.InnerText = units;
            XmlNode newMaterialDensityInUserUnitsNode = materialXmlDoc.CreateElement("DensityInUserUnits");
            newMaterialDensityInUserUnitsNode.InnerText = density;
            newMaterialNode.AppendChild(newMaterialNameNode);
            newMaterialNode.AppendChild(newMaterialDensityNode);
            newMaterialNode.AppendChild(newMaterialUnitsNode);
            newMaterialNode.AppendChild(newMaterialDensityInUserUnitsNode);
            node.AppendChild(newMaterialNode);
                
            materialXmlDoc.Save(userMaterialTypesXmlPath);
            return true;
       }

        /// <summary>
        /// This function is used to add material category to the existing usermaterialtemplates list.
        /// </summary>
        public void CreateCategoryNode(string categoryname)
        {
            // The lookup ignores case, so "metals" and "Metals" share one category. The document
            // is saved even when nothing was added.
            XmlNode newRootNode = materialXmlDoc.DocumentElement;
            XmlNode node = GetCategoryNode(categoryname);
            if (node == null)
            {
                node = materialXmlDoc.CreateElement("MaterialCategory");
                XmlAttribute categoryAttribute = materialXmlDoc.CreateAttribute("Category");
                categoryAttribute.Value = categoryname;
                node.Attributes.Append(categoryAttribute);
                // Requires a MaterialTemplate element under the root.
                newRootNode.SelectSingleNode("MaterialTemplate").AppendChild(node);
            }
            materialXmlDoc.Save(userMaterialTypesXmlPath);

        }

        /// <summary>
        /// This function gives the xmlnode if it exists.
        /// </summary>
        private XmlNode GetCategoryNode(String categoryName)
        {
            // Returns the first category whose Category attribute equals the name ignoring case,
            // or null when there is none.
            XmlNodeList materialCategoryList = materialXmlDoc.DocumentElement.SelectNodes("MaterialTemplate/MaterialCategory");
            XmlNode categoryNode = null;
            foreach (XmlNode node in materialCategoryList)
            {
                if (node.Attributes["Category"].Value.ToLower() == categoryName.ToLower())
                {
                    categoryNode = node;
                    break;
                }
            }
            return categoryNode;
        }

        /// <summary>
        /// This function returns if the material exists in the list.
        /// </summary>
        private bool IsMaterialExists(XmlNode categoryNode, string materialName)
        {
            XmlNodeList materialNodeList = categoryNode.SelectNodes("Material");
            foreach (XmlNode node in materialNodeList)
            {
                // Stored names are lowercased but not trimmed. A typed "Steel " therefore matches
                // a stored "steel", but a stored "steel " does not match a typed "steel".
                if (node.SelectSingleNode("Name").InnerText.ToLower() == materialName.ToLower().Trim())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This function is used to set the density in the required unit.
        /// </summary>
        private string GetDensityInMetricSystem(string density, string units)
        {
            // Converts the typed density to kg/m^3 for the Density element. An unknown unit
            // returns the text unchanged.
            switch (units)
            {
                case "Kg/m^3":
                    return density;
                case "gm/mm^3":
                    // 1 gm/mm^3 is 0.001 kg per 1e-9 m^3, so the factor is 1,000,000. Example:
                    // 0.00785 gives 7850. The typed density has a '.' decimal point, the only one
                    // the input filter lets through, whatever the culture.
                    density = (Convert.ToDouble(density, CultureInfo.InvariantCulture) * 1000000).ToString();
                    return density;
                case "gm/cm^3":
                    // 1 gm/cm^3 is 1000 kg/m^3, so "2" gives 2000.
                    density = (Convert.ToDouble(density, CultureInfo.InvariantCulture) * 1000).ToString();
                    return density;
                case "pound/inch^3":
                    // Converts pound per cubic inch to kg per cubic metre: "1" gives 27679.905.
                    // Results are formatted with the current culture.
                    density = (Convert.ToDouble(density, CultureInfo.InvariantCulture) * 27679.905).ToString();
                    return density;
                default:
                    return density;
            }
        }

        /// <summary>
        /// This function is used to remove the material from the user material database list.
        /// </summary>
        private void RemoveBtn_Click(object sender, RoutedEventArgs e)
        {
            Button removebtn = sender as Button;
            if (removebtn != null)
            {
                DataGridRow rowData = FindVisualParent<DataGridRow>(removebtn);
                // Reads the row from the button's DataContext. The image tooltip picks the action:
                // "Remove" deletes after confirmation, and "Cancel" undoes an add or edit. While
                // editMode is set, only Cancel responds.
                MaterialInfo dataInfo = (MaterialInfo)removebtn.DataContext;
                Image removeImage = removebtn.Content as Image;
                if (editMode && removeImage.ToolTip.ToString() != "Cancel")
                {
                    return;
                }

                if (removeImage.ToolTip.ToString() == "Remove")
                {
                    if (dataInfo != null && DisplayRemovePropertyDialog(dataInfo.Material) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Removes the entry from its XML category, which is saved at once, and
                        // then the row from the grid.
                        RemoveNode(dataInfo.Material, dataInfo.Group);
                        materialInfo.Remove(dataInfo);
                    }

                }


                else if (removeImage.ToolTip.ToString() == "Cancel" && currrowData != null)
                {
                    var dockPanel = FindVisualChild<DataGridCellsPanel>(rowData);
                    int childCount = dockPanel.Children.Count;

                    // Restores the visible cells from the snapshot, since the edited text has not
                    // been committed. Cells 0 and 2 are dimmed and taken out of edit mode, the
                    // same cells as in editBtn_Click.
                    for (int i = 0; i < childCount - 2; i++)
                    {
                        if (i == 1 || i == 3)
                            continue;
                        var dataGridCell = dockPanel.Children[i] as DataGridCell;
                        dataGridCell.Opacity = 0.5;
                        if (dataGridCell.IsEditing)
                        {
                            dataGridCell.IsEditing = false;
                        }
                    }

                    var materialName = (TextBlock)(dockPanel.Children[0] as DataGridCell).Content;
                    if (materialName != null)
                    {
                        materialName.Text = currrowData.Material;
                    }

                    var groupCell = (DataGridCell)dockPanel.Children[1];
                    Grid groupGrid = FindVisualChild<Grid>(groupCell);
                    if (groupGrid != null)
                    {
                        TextBox textBox = FindVisualChild<TextBox>(groupGrid);
                        if (textBox != null)
                            textBox.Text = currrowData.Group;
                        
                        groupGrid.IsEnabled = false;
                    }


                    var densityCell = (TextBlock)(dockPanel.Children[2] as DataGridCell).Content;
                    if (densityCell != null)
                    {
                        densityCell.Text = currrowData.Density;
                    }

                    var unitCell = (DataGridCell)dockPanel.Children[3];
                    Grid unitGrid = FindVisualChild<Grid>(unitCell);
                    if (unitGrid != null)
                    {
                        unitGrid.IsEnabled = false; 
                        TextBox textBox = FindVisualChild<TextBox>(unitGrid);
                        if (textBox != null)
                            textBox.Text = currrowData.unittype;
                    }


                    var editCell = FindVisualChild<Image>(dockPanel.Children[childCount - 2] as DataGridCell);
                    if (editCell != null)
                    {
                        editCell.ToolTip = "Edit";
                        string editPath = @"../Resources/Edit.png";
                        // The blank add row goes back to "Add" with the plus image, and an
                        // existing row goes back to "Edit".
                        if (bAddNewRow)
                        {
                            editCell.ToolTip = "Add";
                            editPath = @"../Resources/Plus.png";
                        }
                        editCell.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(editPath, UriKind.Relative));
                        currrowData.SetAddImage = editPath;
                    }

                    var removeCell = FindVisualChild<Image>(dockPanel.Children[childCount - 1] as DataGridCell);
                    if (removeCell != null)
                    {
                        removeCell.ToolTip = "Remove";
                        string removePath = @"../Resources/Exit.png";
                        removeCell.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(removePath, UriKind.Relative));
                    }

                    // The bound values are then restored and committed, so the row matches its
                    // state before Add or Edit.
                    if (dataInfo != null)
                    {
                        dataInfo.Material = currrowData.Material;
                        dataInfo.Group = currrowData.Group;
                        dataInfo.Density = currrowData.Density;

                        dataInfo.unittype = currrowData.unittype;
                        dataInfo.bShowdeleteBtn = currrowData.bShowdeleteBtn;

                        dataInfo.SetAddImage = currrowData.SetAddImage;
                    }
                    userMatlGrid.CommitEdit(DataGridEditingUnit.Row, true);
                    userMatlGrid.IsReadOnly = true;
                    bAddNewRow = false;
                    editMode = false;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// This function is used to set current material.
        /// </summary>
        public void SetCurrentDataToGrid()
        {
            // Does nothing when no row is being edited. Otherwise it finds the first row whose
            // SetAddImage is the add image set in editBtn_Click, restores it from the snapshot,
            // and rebinds the grid to redraw it.
            if (editMode)
            {
                int i = 0;
                for (; i >= 0; i++)
                {
                    if (materialInfo[i].SetAddImage == @"../Resources/addBtn.png")
                        break;
                }
                materialInfo[i].Material = currrowData.Material;
                materialInfo[i].Group = currrowData.Group;
                materialInfo[i].bDropBtn = currrowData.bDropBtn;
                materialInfo[i].Density = currrowData.Density;
                materialInfo[i].unittype = currrowData.unittype;
                materialInfo[i].bShowdeleteBtn = currrowData.bShowdeleteBtn;
                materialInfo[i].SetAddImage = currrowData.SetAddImage;
                userMatlGrid.ItemsSource = null;
                userMatlGrid.ItemsSource = materialInfo;
                editMode = false;
            }
        }


        #endregion

        /// <summary>
        /// This function Checks if material exist in mymaterial template dictionary
        /// </summary>
        /// <returns>True if the material is present in the mymaterial dictionary,false otherwise.</returns>
        public bool ExistsInMyMaterials(string CatName, string materialName, string density)
        {
            // Reads the user file from disk rather than materialXmlDoc, so it sees only saved
            // changes. A missing file counts as not found.
            bool materialexists = false;
            XmlDocument doc = new XmlDocument();
            /*BEGIN --DataMigration--03/04/2021 To Handle if the shocksuiteusermaterials.xml file doesnot exist*/
            if (!File.Exists(m_myMaterialsXmlpath))
            {
                return false;
            }
            doc.Load(m_myMaterialsXmlpath);
            XmlNodeList materialcategories = doc.DocumentElement.SelectNodes("MaterialTemplate/MaterialCategory");
            XmlNode cnode = null;
            foreach (XmlNode categoryNode in materialcategories)
            {
                if (categoryNode.Attributes["Category"].Value.ToLower() == CatName.ToLower())
                {
                    cnode = categoryNode;
                    break;
                }
            }

            if (cnode != null)
            {
                XmlNodeList cnodelist = cnode.SelectNodes("Material");
                if (cnodelist != null)
                {
                    foreach (XmlNode materialnode in cnodelist)
                    {
                        // The category matches ignoring case, but the name and density must match
                        // exactly as strings. The density is compared with the Density element,
                        // the kg/m^3 value, so "7850" and "7850.0" do not match.
                        if (materialnode.SelectSingleNode("Name").InnerText == materialName && density == materialnode.SelectSingleNode("Density").InnerText.ToString())
                        {
                            materialexists = true;
                            break;
                        }
                    }
                }
            }
            return materialexists;
        }

        /// <summary>
        /// Displays a warning dialog asking whether the selected property is to be removed or not
        /// </summary>
        /// <returns>Yes if user wants to remove the material</returns>
        public System.Windows.Forms.DialogResult DisplayRemovePropertyDialog(string PropertyName)
        {
            // Builds the message with break tags and passes it to the yes/no warning window. The
            // caller acts only on Yes.
            String PropertyNameMsg = " \"" + PropertyName + "\" ";
            String Title = "Remove Material";
            String Heading = "Material Remove Confirmation";
            String Message = "The selected Material" + PropertyNameMsg + "will be removed permanently.<br><br>Do you want to proceed?</br></br>";
            return GeneralUI.ActivateWarningMsgWndWithYesNo(null, Title, Heading, Message);
        }

        /// <summary>
        /// This function Removes the Node from the user material xml list.
        /// </summary>
        /// <param name="infoMaterial">Name of the Material to be removed.</param>
        private void RemoveNode(string infoMaterial, string infoGroup)
        {
            // Removes each Material in the category whose name matches exactly, case included, and
            // saves only if the category exists.
            XmlNode cnode = GetCategoryNode(infoGroup);
            if (cnode != null)
            {
                XmlNodeList materialNodeList = cnode.SelectNodes("Material");
                if (materialNodeList != null)
                {
                    foreach (XmlNode materialnode in materialNodeList)
                    {
                        if (materialnode.SelectSingleNode("Name").InnerText == infoMaterial)
                        {
                            cnode.RemoveChild(materialnode);
                        }
                    }
                }
                materialXmlDoc.Save(userMaterialTypesXmlPath);
            }
                       
                
        }

        /// <summary>
        /// This function removes the material node from the document if edited.
        /// </summary>
        private void RemoveEditedNode(string infoMaterial, string infoGroup)
        {
            // The edited entry is removed from its own category, as the other categories may hold
            // a material of the same name, and the document is not saved here.
            XmlNodeList materialcategories = materialXmlDoc.DocumentElement.SelectNodes("MaterialTemplate/MaterialCategory");
            foreach (XmlNode categoryNode in materialcategories)
            {
                if (String.Compare(categoryNode.Attributes["Category"].Value, infoGroup, true) != 0)
                    continue;
                XmlNodeList materialNodeList = categoryNode.SelectNodes("Material");
                if (materialNodeList != null)
                {
                    foreach (XmlNode materialnode in materialNodeList)
                    {
                        if (materialnode.SelectSingleNode("Name").InnerText == infoMaterial)
                        {
                            categoryNode.RemoveChild(materialnode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This function is used to check if data is valid, once the cell is editted.
        /// </summary>
        private void userMatlGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Copies the typed name and density into the row as each text cell ends editing.
            var cellInfo = e.Column;
            DataGridTextColumn dataGridColumn = null;

            if (cellInfo is DataGridTextColumn)
            {
                dataGridColumn = (DataGridTextColumn)e.Column;
            }

            DataGridRow dataGridRow = e.Row;
            MaterialInfo data = (MaterialInfo)dataGridRow.DataContext;
            if (data != null)
            {

                if (dataGridColumn != null)
                {
                    var textBox = (TextBox)e.EditingElement;
                    if (dataGridColumn.Header.ToString() == "Material Name")
                    {
                        data.Material = textBox.Text;
                    }
                    if (dataGridColumn.Header.ToString() == "Density")
                    {
                        string textInput = textBox.Text;
                        if (textInput.Contains("."))
                        {
                            int firstIndex = textInput.IndexOf(".");
                            int lastIndex = textInput.LastIndexOf(".");
                            if (firstIndex != lastIndex)
                            {
                                textInput = textInput.Remove(lastIndex);
                            }

                        }
                        data.Density = textBox.Text = textInput;
                    }
                }

                // Puts cells 0 and 2 back into edit mode, so the row stays editable until Confirm
                // or Cancel.
                var dockPanel = FindVisualChild<DataGridCellsPanel>(dataGridRow);
                int childCount = dockPanel.Children.Count;
                for (int i = 0; i < childCount - 2; i++)
                {
                    if (i == 1 || i == 3)
                        continue;
                    var dataGridCell = dockPanel.Children[i] as DataGridCell;
                        
                    
                    if (!dataGridCell.IsEditing)
                    {
                        dataGridCell.IsEditing = true;
                    }

                }

            }
        }

        /// <summary>
        /// When the group Grid is disabled, hides its drop button and the OK and clear buttons in
        /// the DockPanel at index 2.
        /// </summary>
        private void groupgrid_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Grid isGrid = sender as Grid;
            if(isGrid != null)
            {

                DockPanel dockPanel = (DockPanel)isGrid.Children[2];

                if (!isGrid.IsEnabled)
                {
                    var dropBtn = isGrid.Children[1] as Button;
                    if (dropBtn != null)
                    {
                        dropBtn.Visibility = Visibility.Hidden;
                    }

                    var okBtn = dockPanel.Children[0] as Button;
                    if (okBtn != null)
                    {
                        okBtn.Visibility = Visibility.Hidden;
                    }
                    var clearBtn = dockPanel.Children[1] as Button;
                    if (clearBtn != null)
                    {
                        clearBtn.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// When the unit Grid is disabled, hides its drop button.
        /// </summary>
        private void unitgrid_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Grid isGrid = sender as Grid;
            if (isGrid != null)
            {
                if (!isGrid.IsEnabled)
                {
                    var dropBtn = isGrid.Children[1] as Button;
                    if (dropBtn != null)
                    {
                        dropBtn.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

           
        /// <summary>
        /// Returns the element itself, or its nearest visual ancestor of type T, or null once the
        /// top of the tree is passed.
        /// </summary>
        private static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            UIElement parent = element;
            while (parent != null)
            {
                var correctlyTyped = parent as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }
            return null;
        }

        /// <summary>
        /// Checks the element, then follows only the first visual child at each level, so it finds
        /// T only along that first-child chain. Each element on the way must have a child.
        /// </summary>
        private static T FindVisualChild<T>(UIElement element) where T : UIElement
        {
            UIElement child = element;
            while (child != null)
            {
                var correctlyTyped = child as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                child = VisualTreeHelper.GetChild(child, 0) as UIElement;
            }
            return null;
        }
    }
}
