/*
 * Handles the mass-property and dimension parts of the measure feature: it reads the material of
 * the selected tree node, builds WPF tree views of materials, applies the picked material to the
 * selected file node, and measures and draws angles. Material identifiers are strings of segments
 * joined by "//": the source comes first, then the category, and the material name comes last. The
 * tree builders write such strings into each node's Tag, and SetMaterial and AddToRecentMaterials
 * split them again. OnTreeNodeSelected stores the picked node in m_MassSelectedNode, and
 * GetSelectedMaterialInfo and SetMaterial read and write that node's material. currSelMaterial
 * holds the material of the current node, and recentMaterialDic holds an ordered list of at most
 * ten recently applied materials.
 */
using System;
using DRARINIX.DraveTia;
using System.IO;
using System.Collections;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.OpenGL;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.CADDocuments;
using Infragistics.Win.UltraWinGrid;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using System.Collections.Generic;
using System.Web.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DRARINIX.CybeLor;
using System.Windows.Input;
using System.Drawing;
using DRARINIX.MathUtil;
using System.Collections.Specialized;
using System.Xml;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureWPFCtrl : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region FUNCTIONS FOR MASS PROPERTY MEASURE FEATURE

        #region MAIN FUNCTIONS

        /// <summary>
        /// Fills currSelMaterial from the material of m_MassSelectedNode or its owning file node; a
        /// null selection or a tessellation node leaves the previous value in place.
        /// </summary>
        private void GetSelectedMaterialInfo()
        {
            if (m_MassSelectedNode != null)
            {
                UnifiedInterop.NODETYPE type = m_MassSelectedNode.GetNodeType();
                switch (type)
                {
                    // A body takes the material of its parent file node; without a parent, the
                    // transformed body tag's string is used instead.
                    case (UnifiedInterop.NODETYPE.BodyItemNode):
                        EntityItemNode node1 = m_MassSelectedNode as EntityItemNode;
                        FileItemNode parent1 = (FileItemNode)node1.Parent;
                        // The one-element tag array is only read in the fallback branch below.
                        TOPOL_t[] taggedBodiesList = new TOPOL_t[1];
                        bool blank1 = false;
                        taggedBodiesList[0] = (TOPOL_t)node1.GetTransformedBodyTag(ref blank1);
                        if (parent1 != null)
                        {
                            currSelMaterial = parent1.GetMaterialProperty();
                        }
                        else
                        {
                            currSelMaterial = taggedBodiesList[0].ToString();
                        }
                        break;

                    // Faces, assemblies and edges are reached through a TesselationItemNode cast,
                    // and their parent file node supplies the material; with no parent,
                    // currSelMaterial is not changed.
                    case (UnifiedInterop.NODETYPE.FaceItemNode):
                    case (UnifiedInterop.NODETYPE.AssemblyItemNode):
                    case (UnifiedInterop.NODETYPE.EdgeItemNode):
                        FileItemNode parent = (FileItemNode)(m_MassSelectedNode as TesselationItemNode).Parent;
                        if (parent != null)
                        {
                            currSelMaterial = parent.GetMaterialProperty();
                        }
                        break;

                    case (UnifiedInterop.NODETYPE.FileItemNode):
                        FileItemNode FinalAssemblyNode = m_MassSelectedNode as FileItemNode;
                        currSelMaterial = FinalAssemblyNode.GetMaterialProperty();
                        break;

                    case (UnifiedInterop.NODETYPE.TesselationItemNode):
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one top node per built-in material template, with category nodes under it and
        /// material leaves under those. Each leaf carries a "template//category//material" Tag and
        /// the childnode_Selected handler.
        /// </summary>
        private void CreateMaterialTemplateNodes(ref TreeView ApplyMaterialMainTreeview)
        {
            ArrayList templates = MaterialsUtility.GetMaterailTemplateNameList();
            if (templates.Count > 0)
            {
                foreach (string templateName in templates)
                {
                    TreeViewItem MaterialTemplateNode = new TreeViewItem();
                    MaterialTemplateNode.Header = templateName;
                    Hashtable materialCategories = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
                    // The returned table maps material name (Key) to category name (Value), as the
                    // headers below show.
                    materialCategories = MaterialsUtility.ObtainMaterialTypes(templateName);

                    foreach (DictionaryEntry entry in materialCategories)
                    {
                        TreeViewItem childNode = new TreeViewItem();
                        childNode.Header = entry.Key;
                        // Example: template "Standard", category "Metals", material "Steel" gives
                        // the Tag "Standard//Metals//Steel".
                        childNode.Tag = (templateName + "//" + entry.Value.ToString() + "//" + entry.Key.ToString());

                        TreeViewItem parentNode = new TreeViewItem();
                        // The first entry of a template always opens a new category node, because
                        // there is nothing yet to match.
                        if (MaterialTemplateNode.Items.Count == 0)
                        {
                            parentNode.Header = entry.Value;
                            parentNode.Items.Add(childNode);
                            string childHeader = childNode.Header.ToString();
                            // Headers of 30 characters or more also get a tooltip, so the full
                            // name can be read where the tree cuts it off; the same rule is used
                            // for every leaf in this file.
                            if (childHeader.Length >= 30) childNode.ToolTip = childHeader;
                            MaterialTemplateNode.Items.Add(parentNode);
                        }
                        else if (MaterialTemplateNode.Items.Count > 0)
                        {
                            ItemCollection itms = MaterialTemplateNode.Items;
                            bool HeadrerMatched = false;
                            // The scan does not stop at a match, so if two category nodes had the
                            // same header, the last one would win; the code only ever adds a
                            // header once per template.
                            foreach (TreeViewItem n in itms)
                            {
                                // Header and entry.Value are both object, so Equals is used to
                                // compare the category text and not the references.
                                if (object.Equals(n.Header, entry.Value))
                                {
                                    parentNode = n;
                                    HeadrerMatched = true;
                                }
                            }
                            if (HeadrerMatched)
                            {
                                parentNode.Items.Add(childNode);
                                string childHeader = childNode.Header.ToString();
                                if (childHeader.Length >= 30) childNode.ToolTip = childHeader;
                            }
                            else
                            {
                                // No category node matched, so the new parentNode becomes a
                                // category node for this value.
                                parentNode.Header = entry.Value;
                                parentNode.Items.Add(childNode);
                                string childHeader = childNode.Header.ToString();
                                if (childHeader.Length >= 30) childNode.ToolTip = childHeader;
                                MaterialTemplateNode.Items.Add(parentNode);
                            }
                        }

                        childNode.Selected += new RoutedEventHandler(childnode_Selected);
                        // The leaf of the current material is highlighted, and its category and
                        // template are expanded, when its name, category and template equal the
                        // fields selMaterialName, CatName and rootCatName.
                        if (currSelMaterial != "Not Set" && childNode.Header.ToString() == selMaterialName && parentNode.Header.ToString() == CatName && MaterialTemplateNode.Header.ToString() == rootCatName)
                        {
                            childNode.Background = System.Windows.Media.Brushes.LightSteelBlue;
                            parentNode.IsExpanded = true;
                            MaterialTemplateNode.IsExpanded = true;
                        }
                    }

                    ApplyMaterialMainTreeview.Items.Add(MaterialTemplateNode);
                    materialCategories.Clear();
                    MaterialTemplateNode = null;
                }
            }
        }

        /// <summary>
        /// Adds a "FROM FILE" branch for the material stored on the selected node, but only when
        /// that material comes from MY MATERIALS and the user file no longer holds a match for it.
        /// </summary>
        private void CreateMaterialsInFile(ref TreeView MaterialTreeView)
        {
            TreeViewItem FromFileNode = new TreeViewItem();
            FromFileNode.Header = "FROM FILE";
            //obtain the type of selected node
            GetSelectedMaterialInfo();
            string FullPath = null;
            FullPath = currSelMaterial;
            // Splits the stored identifier. Example: "MY MATERIALS//Metals//Steel" gives index 12,
            // source "MY MATERIALS", and category Substring(14, 20 - 12 - 2) = "Metals". This
            // expects the source, category and name segments to be present.
            if (FullPath != "Not Set" && FullPath.Contains("//"))
            {
                int index = FullPath.IndexOf("//");
                string matSource = FullPath.Substring(0, index);
                string CatName = FullPath.Substring(index + 2, FullPath.LastIndexOf("//") - index - 2);
                // Path.GetFileName returns the text after the last slash, which here is the
                // material name, "Steel" in the example.
                string materialName = Path.GetFileName(FullPath);
                if (matSource == "MY MATERIALS")
                {
                    String density = MaterialsUtility.ObtainMaterialProperty(FullPath, "Density");
                    // The material counts as present only if its category, name and density all
                    // match an entry of the user file.
                    if (!ExistsInMyMaterials(CatName, materialName, density))
                    {
                        // These nodes get no Tag and no Selected handler, so selecting them
                        // applies nothing; here childNode holds the category and parentNode holds
                        // the material.
                        TreeViewItem childNode = new TreeViewItem();
                        childNode.Header = CatName;

                        TreeViewItem parentNode = new TreeViewItem();
                        parentNode.Header = materialName;
                        parentNode.IsSelected = true;

                        childNode.Items.Add(parentNode);
                        childNode.IsExpanded = true;

                        FromFileNode.Items.Add(childNode);
                        FromFileNode.IsExpanded = true;

                        // The "FROM FILE" node reaches the tree only in this branch; in every
                        // other case the caller's tree is left as it was.
                        MaterialTreeView.Items.Add(FromFileNode);
                    }
                }
            }
        }

        /// <summary>
        /// Looks in the user material XML for a category matching CatName (ignoring case), then for
        /// a Material whose Name and Density texts equal the arguments exactly. Returns false when
        /// the file is missing or nothing matches.
        /// </summary>
        public bool ExistsInMyMaterials(string CatName, string materialName, string density)
        {
            bool flag = false;
            XmlDocument doc = new XmlDocument();
            // With no resolver, the document loads without fetching external DTDs or entities.
            doc.XmlResolver = null;
            if (!File.Exists(m_myMaterialXmlPath))
            {
                return false;
            }
            doc.Load(m_myMaterialXmlPath);

            XmlNodeList nodel = (XmlNodeList)doc.DocumentElement.SelectNodes("MaterialTemplate/MaterialCategory");

            XmlNode node = null;
            foreach (XmlNode xNode in nodel)
            {
                // Only the first category whose name matches is searched, even if the file holds
                // another category with the same name.
                if (xNode.Attributes["Category"].Value.ToLower() == CatName.ToLower())
                {
                    node = xNode;
                    break;
                }
            }
            if (node != null)
            {
                XmlNodeList childNodes = node.SelectNodes("Material");
                if (childNodes != null)
                {
                    foreach (XmlNode Materialnode in childNodes)
                    {
                        // The density is compared as text, so "7.85" and "7.850" do not match.
                        if (Materialnode.SelectSingleNode("Name").InnerText == materialName && (density == Materialnode.SelectSingleNode("Density").InnerText.ToString()))
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Applies the material of a built-in template leaf, records it as recent, closes the popup
        /// that hosts the tree, then refreshes the view and recomputes mass properties.
        /// </summary>
        private void childnode_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem MaterialChildNode = sender as TreeViewItem;
            string MaterialName = MaterialChildNode.Tag.ToString();
            // The Tag is the full "template//category//material" identifier built in
            // CreateMaterialTemplateNodes.
            SetMaterial(MaterialName);
            AddToRecentMaterials(MaterialName);

            // Walks the logical parents leaf → category → template → TreeView → Popup; this depth
            // matches the three-level tree built for templates.
            TreeViewItem ParentNode = (TreeViewItem)MaterialChildNode.Parent;
            if (ParentNode != null)
            {
                TreeViewItem TemplateNode = (TreeViewItem)ParentNode.Parent;
                if (TemplateNode != null)
                {
                    System.Windows.Controls.TreeView MaterialTreeView = (System.Windows.Controls.TreeView)TemplateNode.Parent;
                    if (MaterialTreeView != null)
                    {
                        System.Windows.Controls.Primitives.Popup popup = (System.Windows.Controls.Primitives.Popup)MaterialTreeView.Parent;
                        if (popup != null)
                        {
                            // Clearing StaysOpen before IsOpen closes the popup and keeps it from
                            // holding itself open.
                            popup.StaysOpen = false;
                            popup.IsOpen = false;
                        }
                    }
                }
            }
            Document.RefreshDisplay();
            // Mass properties are recomputed only after the new material and density have been
            // stored on the node.
            ComputeMassProperties();
        }

        /// <summary>
        /// Moves a material identifier to the front of recentMaterialDic and keeps at most ten
        /// entries; the key and the value are both the identifier.
        /// </summary>
        private void AddToRecentMaterials(string matName)
        {
            int index = matName.IndexOf("//");
            string matSource = matName.Substring(0, index);
            // Identifiers from the FROM FILE or RECENT MATERIALS sources are not recorded, so
            // picking a recent entry does not reorder the list.
            if (matSource == "FROM FILE" || matSource == "RECENT MATERIALS")
            {
                return;
            }
            else
            {
                // Removing first and then inserting at 0 moves an existing entry to the front
                // instead of adding it twice.
                if (recentMaterialDic.Contains(matName))
                {
                    recentMaterialDic.Remove(matName);
                }
                recentMaterialDic.Insert(0, matName, matName);
                // Example: with ten entries, a new one makes eleven, and the last, oldest entry is
                // dropped.
                if (recentMaterialDic.Count > 10)
                {
                    recentMaterialDic.RemoveAt(recentMaterialDic.Count - 1);
                }
            }
        }

        /// <summary>
        /// Builds a single "RECENT MATERIALS" branch from recentMaterialDic, newest first, and
        /// returns without changes when the list is empty.
        /// </summary>
        private void CreateRecentMaterialNodes(ref TreeView ApplyMaterialMainTreeview)
        {
            if (recentMaterialDic.Count < 1)
            {
                return;
            }
            string root = "RECENT MATERIALS";
            // Any items already in the tree are removed, so nodes added to the same tree before
            // this call do not survive it.
            if (ApplyMaterialMainTreeview.Items.Count > 0)
            {
                ApplyMaterialMainTreeview.Items.Clear();
            }
            TreeViewItem childNode = new TreeViewItem();
            childNode.Header = "RECENT MATERIALS";
            foreach (DictionaryEntry entry in recentMaterialDic)
            {
                string MatName = entry.Key.ToString();

                int index = MatName.IndexOf("//");
                string matSource = MatName.Substring(0, index);
                // The category is the text between the first and the last separator of the stored
                // identifier.
                string CatName = MatName.Substring(index + 2, MatName.LastIndexOf("//") - index - 2);
                string materialName = MaterialsUtility.GetMaterialNodeName(MatName); ;

                // Prefixing "RECENT MATERIALS//" lets SetMaterial strip it back off. Example: "MY
                // MATERIALS//Metals//Steel" becomes "RECENT MATERIALS//MY
                // MATERIALS//Metals//Steel".
                string tagName = root + "//" + matSource + "//" + CatName + "//" + materialName;

                TreeViewItem MaterialNode = new TreeViewItem();
                // The bracketed part is the stored value, which AddToRecentMaterials sets to the
                // full identifier.
                MaterialNode.Header = materialName + " (" + entry.Value?.ToString() + ")";
                MaterialNode.Tag = tagName;
                childNode.Items.Add(MaterialNode);
                string childHeader = MaterialNode.Header.ToString();
                if (childHeader.Length >= 30) MaterialNode.ToolTip = childHeader;
                MaterialNode.Selected += new RoutedEventHandler(Recentmatchildnode_Selected);
            }
            ApplyMaterialMainTreeview.Items.Add(childNode);
        }

        /// <summary>
        /// Builds the "MY MATERIALS" branch from the user material XML, with one node per category
        /// and one leaf per Material element; leaves use UserMaterialNode_Selected.
        /// </summary>
        private void CreateUserMaterialTemplateNodes(ref TreeView ApplyMaterialMainTreeview)
        {
            //MY MATERIALS
            XmlDocument doc = new XmlDocument();
            // With no resolver, the document loads without fetching external DTDs or entities.
            doc.XmlResolver = null;
            if (!File.Exists(m_myMaterialXmlPath))
            {
                return;
            }
            doc.Load(m_myMaterialXmlPath);
            XmlElement root = doc.DocumentElement;
            TreeViewItem MaterialTemplateNode = new TreeViewItem();
            MaterialTemplateNode.Header = "MY MATERIALS";
            string RootNodeName = "MY MATERIALS";
            // Each MaterialCategory names itself through its Category attribute; its Material
            // children each carry a Name element.
            foreach (XmlNode xNode in root.SelectNodes("MaterialTemplate/MaterialCategory"))
            {
                TreeViewItem childNode = new TreeViewItem();
                if (xNode != null)
                {
                    string CategoryName = xNode.Attributes["Category"].Value;
                    childNode.Header = CategoryName;
                    XmlNodeList childNodes = xNode.SelectNodes("Material");
                    // A category without Material elements gets no node.
                    if (childNodes.Count > 0)
                    {
                        foreach (XmlNode xn in childNodes)
                        {
                            TreeViewItem matNode = new TreeViewItem();
                            string Name = xn.SelectSingleNode("Name").InnerText;
                            matNode.Header = Name;
                            // Example: category "Metals" and name "Steel" give the Tag "MY
                            // MATERIALS//Metals//Steel", which is the form CreateMaterialsInFile
                            // later parses.
                            matNode.Tag = RootNodeName + "//" + CategoryName + "//" + Name;
                            childNode.Items.Add(matNode);
                            string childHeader = matNode.Header.ToString();
                            if (childHeader.Length >= 30) matNode.ToolTip = childHeader;

                            matNode.Selected += new RoutedEventHandler(UserMaterialNode_Selected);
                            // The same highlight rule as for built-in templates, matched against
                            // the MY MATERIALS root header.
                            if (currSelMaterial != "Not Set" && matNode.Header.ToString() == selMaterialName && childNode.Header.ToString() == CatName && MaterialTemplateNode.Header.ToString() == rootCatName)
                            {
                                matNode.Background = System.Windows.Media.Brushes.LightSteelBlue;
                                childNode.IsExpanded = true;
                                MaterialTemplateNode.IsExpanded = true;
                            }
                        }
                        MaterialTemplateNode.Items.Add(childNode);
                    }
                }
            }
            // When no category had materials, the root node is dropped, so the tree shows no empty
            // MY MATERIALS entry.
            if (MaterialTemplateNode.Items.Count == 0)
            {
                return;
            }
            ApplyMaterialMainTreeview.Items.Add(MaterialTemplateNode);
        }

        /// <summary>
        /// Applies the material of a recent-materials leaf, closes the popup, then refreshes the
        /// view and recomputes mass properties.
        /// </summary>
        private void Recentmatchildnode_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem MaterialChildNode = sender as TreeViewItem;
            string MaterialName = MaterialChildNode.Tag.ToString();
            SetMaterial(MaterialName);
            // The Tag starts with "RECENT MATERIALS", so this call returns at once and the list
            // order stays the same.
            AddToRecentMaterials(MaterialName);
            // The recent branch has one level fewer than the template trees: leaf → "RECENT
            // MATERIALS" node → TreeView → Popup.
            TreeViewItem ParentNode = (TreeViewItem)MaterialChildNode.Parent;
            if (ParentNode != null)
            {
                System.Windows.Controls.TreeView MaterialTreeView = (System.Windows.Controls.TreeView)ParentNode.Parent;
                if (MaterialTreeView != null)
                {
                    System.Windows.Controls.Primitives.Popup popup = (System.Windows.Controls.Primitives.Popup)MaterialTreeView.Parent;
                    if (popup != null)
                    {
                        popup.StaysOpen = false;
                        popup.IsOpen = false;
                    }
                }
            }
            Document.RefreshDisplay();
            ComputeMassProperties();
        }

        /// <summary>
        /// Applies a MY MATERIALS leaf; it follows the same steps and the same three-level walk up
        /// to the popup as childnode_Selected.
        /// </summary>
        private void UserMaterialNode_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem MaterialChildNode = sender as TreeViewItem;
            string MaterialName = MaterialChildNode.Tag.ToString();
            SetMaterial(MaterialName);
            AddToRecentMaterials(MaterialName);

            TreeViewItem ParentNode = (TreeViewItem)MaterialChildNode.Parent;
            if (ParentNode != null)
            {
                TreeViewItem TemplateNode = (TreeViewItem)ParentNode.Parent;
                if (TemplateNode != null)
                {
                    System.Windows.Controls.TreeView MaterialTreeView = (System.Windows.Controls.TreeView)TemplateNode.Parent;
                    if (MaterialTreeView != null)
                    {
                        System.Windows.Controls.Primitives.Popup popup = (System.Windows.Controls.Primitives.Popup)MaterialTreeView.Parent;
                        if (popup != null)
                        {
                            popup.StaysOpen = false;
                            popup.IsOpen = false;
                        }
                    }
                }
            }
            Document.RefreshDisplay();
            ComputeMassProperties();
        }

        /// <summary>
        /// Stores a material identifier and its density on the selected file node, or on the parent
        /// of the selected node when that node is not a file node.
        /// </summary>
        private void SetMaterial(string MaterialName)
        {
            int index = MaterialName.IndexOf("//");
            string matSource = MaterialName.Substring(0, index);
            // Recent tags carry an extra "RECENT MATERIALS//" prefix, and it is cut off here;
            // "RECENT MATERIALS//MY MATERIALS//Metals//Steel" becomes "MY
            // MATERIALS//Metals//Steel".
            if (matSource == "RECENT MATERIALS")
            {
                MaterialName = MaterialName.Substring(index + 2);
            }
            if (!String.IsNullOrEmpty(MaterialName))
            {
                FileItemNode node;
                // A file node is used directly; for a body, face or other child, its parent is
                // expected to be the file node.
                node = m_MassSelectedNode as FileItemNode;
                if (node == null) node = m_MassSelectedNode.Parent as FileItemNode;
                bool isFileFromSW = false;
                // The first node of the document tree is taken as the root whose source file type
                // decides how the material is stored.
                FileItemNode rootNode = ((Infragistics.Win.UltraWinTree.UltraTree)CADDocument.GetTree()).Nodes[0] as FileItemNode;
                System.Collections.Specialized.StringCollection files = null;
                UnifiedInterop.VALUE_TYPE vt = UnifiedInterop.VALUE_TYPE.CHAR;
                FILEINFO fileInfo = new FILEINFO();
                // Reads a string collection from the root node's data object; its first entry is
                // passed to FileDialogs, which fills fileInfo.
                rootNode.OriginalDataObject.GetPropertyData(UnifiedInterop.PROPERTY.NOT_SET, ref files, ref vt);
                if (files != null)
                {
                    FileDialogs.GetDoctypeFiletypeAndExtensions(files[0], fileInfo, default(bool?));
                }

                // For a SOLIDWORKS source, the material goes into a variant property of the node
                // instead of its ordinary material property.
                if (fileInfo.eFileType == "SOLIDWORKS")
                {
                    isFileFromSW = true;
                }
                if (isFileFromSW)
                {
                    UnifiedInterop.UNITS unit = UnifiedInterop.UNITS.NOT_SET;
                    UnifiedInterop.VALUE_TYPE valType = UnifiedInterop.VALUE_TYPE.CHAR;
                    node.Variant.AddVariantProperty(UnifiedInterop.PROPERTY.FROM_SW_PART_MATERIALS, MaterialName, unit, valType);
                }
                else
                {
                    node.SetMaterialProperty(MaterialName);
                }
                // The density is looked up from the same identifier and saved with the material,
                // whichever branch stored it.
                string density = MaterialsUtility.ObtainMaterialProperty(MaterialName, "Density");
                node.SetMaterialDensity(MaterialName, density);
            }
        }

        /// <summary>
        /// Unbinds the grid and removes its columns so no old mass values remain.
        /// </summary>
        private void ClearMassInfo()
        {
            MeasureDataGrid.ItemsSource = null;
            MeasureDataGrid.Columns.Clear();
        }

        /// <summary>
        /// Handles a pick in the model tree. It resets the pick state and hides the result panels,
        /// and in the Mass sub-option it makes a body, face, file, assembly or edge node the mass
        /// selection and computes its properties. It returns true in every path.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            InitialiseForPick();
            m_EntityCnt = 0;
            ClearGLEntity();
            MeasureDataGrid.Visibility = Visibility.Collapsed;
            CreateDimensionBtn.Visibility = Visibility.Collapsed;
            applymatGrid.Visibility = Visibility.Collapsed;
            // Every other sub-option only updates the prompt text.
            if (m_nSubOption == MeasureSubOption.Mass)
            {
                // The display node is created on first use; later it is reused after its old GL
                // display list is deleted.
                if (m_featureDisplayNode == null)
                {
                    CreateFeatureDisplayNode();
                }
                else if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                }

                DRARINIXTreeNode currSelNode = node as DRARINIXTreeNode;
                // Items that are not DRARINIX tree nodes are ignored.
                if (currSelNode == null)
                    return true;
                UnifiedInterop.NODETYPE type = currSelNode.GetNodeType();
                switch (type)
                {
                    // Each supported node type follows the same steps: store the node, compute
                    // mass properties, then make it the only selected entity.
                    case (UnifiedInterop.NODETYPE.BodyItemNode):
                        {
                            m_MassSelectedNode = currSelNode;
                            ComputeMassProperties();
                            CADDocument.ClearSelectedEntities();
                            // The pair's first value of -1 is passed together with the tree item,
                            // in place of a geometry tag.
                            CADDocument.AddSelectedEntity(new Pair(-1, node));
                        }
                        break;

                    case (UnifiedInterop.NODETYPE.FaceItemNode):
                        {
                            m_MassSelectedNode = currSelNode;
                            ComputeMassProperties();
                            CADDocument.ClearSelectedEntities();
                            CADDocument.AddSelectedEntity(new Pair(-1, node));
                        }
                        break;

                    case (UnifiedInterop.NODETYPE.FileItemNode):
                        {
                            m_MassSelectedNode = currSelNode;
                            ComputeMassProperties();
                            CADDocument.ClearSelectedEntities();
                            CADDocument.AddSelectedEntity(new Pair(-1, node));
                        }
                        break;

                    case (UnifiedInterop.NODETYPE.AssemblyItemNode):
                        {
                            m_MassSelectedNode = currSelNode;
                            ComputeMassProperties();
                            CADDocument.ClearSelectedEntities();
                            CADDocument.AddSelectedEntity(new Pair(-1, node));
                        }
                        break;

                    case (UnifiedInterop.NODETYPE.EdgeItemNode):
                        {
                            m_MassSelectedNode = currSelNode;
                            ComputeMassProperties();
                            CADDocument.ClearSelectedEntities();
                            CADDocument.AddSelectedEntity(new Pair(-1, node));
                        }
                        break;

                    // Vertices, interference bodies, plot items and any other type are not
                    // measured; only the prompt is refreshed.
                    case (UnifiedInterop.NODETYPE.VertexItemNode):
                    case (UnifiedInterop.NODETYPE.InterferenceBodyContainerItemNode):
                    case (UnifiedInterop.NODETYPE.InterferenceBodyItemNode):
                    case (UnifiedInterop.NODETYPE.PlotStreamLinesDisplayItemNode):
                    case (UnifiedInterop.NODETYPE.PlotStreamLinesItemNode):
                    case (UnifiedInterop.NODETYPE.PlotSurfaceStreamLinesItemNode):
                    case (UnifiedInterop.NODETYPE.PlotSurfaceStreamLinesDisplayItemNode):
                    case (UnifiedInterop.NODETYPE.PlotIsobarAtZDisplayItemNode):
                    case (UnifiedInterop.NODETYPE.PlotIsobarAtZItemNode):
                    default:
                        UpdateUserActionLabelText();
                        break;
                }
                return true;
            }
            else
            {
                UpdateUserActionLabelText();
                return true;
            }
        }

        /// <summary>
        /// Nothing needs resetting when the tree loses focus.
        /// </summary>
        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// Turns the preview dimension arrows into dimension nodes of the document, marks the
        /// document modified when a node was created, and returns the panel to its prompt state.
        /// Any exception skips the remaining steps.
        /// </summary>
        private void CreateDimensionBtn_Click(object sender, RoutedEventArgs e)
        {
            if (m_featSubOption == "Distance/Angle" || m_featSubOption == "Distance")
            {
                try
                {
                    bool creation = false;
                    // An arrow is kept only if it exists and its bit is set in the
                    // m_nMeasureSelection flags; each kind is tested on its own, so several can be
                    // created in one click.
                    if (m_dimPt2PtArrow != null && ((m_nMeasureSelection & MeasureType.PointToPoint) == MeasureType.PointToPoint))
                    {
                        m_dimPt2PtArrow.DimTextSize = m_dDimTextSize;
                        if (m_dimPt2PtArrow.CreateDimensionNode())
                            creation = true;
                        // The preview arrow is cleared whether or not the dimension node was
                        // created.
                        ClearDimArrow(m_dimPt2PtArrow);
                    }
                    if (m_dimCntrArrow != null && ((m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter))
                    {
                        m_dimCntrArrow.DimTextSize = m_dDimTextSize;
                        if (m_dimCntrArrow.CreateDimensionNode())
                            creation = true;
                        ClearDimArrow(m_dimCntrArrow);
                    }
                    if (m_dimShrtDistArrow != null && ((m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance))
                    {
                        m_dimShrtDistArrow.DimTextSize = m_dDimTextSize;
                        if (m_dimShrtDistArrow.CreateDimensionNode())
                            creation = true;
                        ClearDimArrow(m_dimShrtDistArrow);
                    }
                    // An INMEMORY document keeps that state; only other states that are not yet
                    // MODIFIED are changed to MODIFIED.
                    if (creation && CADDocument.DocumentState != DOCUMENTSTATE.MODIFIED && CADDocument.DocumentState != DOCUMENTSTATE.INMEMORY)
                    {
                        CADDocument.DocumentState = DOCUMENTSTATE.MODIFIED;
                    }
                    ((DocumentBase)CADDocument).RefreshDisplay();
                    UpdateUserActionLabelText();
                    MeasureDataGrid.Visibility = Visibility.Collapsed;
                    CreateDimensionBtn.Visibility = Visibility.Collapsed;
                    MeasureLabel.Visibility = Visibility.Visible;
                    applymatGrid.Visibility = Visibility.Collapsed;
                }
                catch
                {
                }
            }
            else
            {
                // The other sub-options use the single m_dimArrow.
                try
                {
                    if (m_dimArrow != null)
                    {
                        m_dimArrow.DimTextSize = m_dDimTextSize;
                        if (m_dimArrow.CreateDimensionNode())
                        {
                            if (CADDocument.DocumentState != DOCUMENTSTATE.MODIFIED && CADDocument.DocumentState != DOCUMENTSTATE.INMEMORY)
                            {
                                CADDocument.DocumentState = DOCUMENTSTATE.MODIFIED;
                            }
                        }
                        ClearDimArrow(m_dimArrow);
                    }
                    ((DocumentBase)CADDocument).RefreshDisplay();
                    UpdateUserActionLabelText();
                    MeasureDataGrid.Visibility = Visibility.Collapsed;
                    CreateDimensionBtn.Visibility = Visibility.Collapsed;
                    MeasureLabel.Visibility = Visibility.Visible;
                    applymatGrid.Visibility = Visibility.Collapsed;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Computes the angle between two lines or two planar faces selected by the user
        /// </summary>
        private void ComputeAngleBtnEntities(ArrayList list, double[] MousePicked3DPoint)
        {
            // The redraw option and the angle are reset first, so a pair that is not two lines or
            // two planar faces leaves both at None and 0, and no row is written.
            eMeasureFeatureRedrawOption = MeasureAngleType.None;
            m_dAngle = 0;
            // The two picked entities are stored as Pairs whose First value is the geometry tag.
            int firstEntityTag = (int)((Pair)m_Measure2PntEnty[0]).First;
            int secondEntityTag = (int)((Pair)m_Measure2PntEnty[1]).First;

            // Return if selected entities are same
            if ((firstEntityTag == secondEntityTag) && (m_FirstEntTransf.IsEqual(m_SecondEntTransf)))
                return;

            // Two lines are each copied into a wire body, moved by their instance transform with a
            // tolerance of 1e-8, and measured through the first edge of each moved body.
            if (PsUtility.isLine(firstEntityTag) && PsUtility.isLine(secondEntityTag))
            {
                ArrayList listBodySelected = new ArrayList(1);
                listBodySelected.Add(firstEntityTag);
                int wireBody = 0;

                // Create wire body for the first selected entity
                PsUtility.CreateWireBodyFromEdges(listBodySelected, ref wireBody);
                int firstWireBody = 0;

                // Apply transfromation matrix
                PsUtility.TransformBody(m_FirstEntTransf.MATRIX, wireBody, 0.00000001, ref firstWireBody);
                // The untransformed wire body is deleted at once, so the variable can be reused
                // for the second line.
                PsUtility.DeleteEntity(wireBody);
                listBodySelected.Clear();

                // Create wire body for the second selected entity 
                listBodySelected.Add(secondEntityTag);
                PsUtility.CreateWireBodyFromEdges(listBodySelected, ref wireBody);
                int secondWireBody = 0;
                PsUtility.TransformBody(m_SecondEntTransf.MATRIX, wireBody, 0.00000001, ref secondWireBody);
                PsUtility.DeleteEntity(wireBody);
                listBodySelected.Clear();

                // Compute angle between two body
                List<int> edgeList = new List<int>(); // edge list for first wire
                List<int> edgeList1 = new List<int>(); // edge list for SecondWireBody
                PsUtility.GetEdgeList(firstWireBody, ref edgeList);
                PsUtility.GetEdgeList(secondWireBody, ref edgeList1);
                // Both temporary wire bodies are deleted after the measurement, whether or not it
                // succeeded.
                bool isValid = AngleBetweenEntity((ENTITY_t)edgeList[0], (ENTITY_t)edgeList1[0], ref m_dAngle);
                edgeList.Clear();
                edgeList1.Clear();
                PsUtility.DeleteEntity(firstWireBody);
                PsUtility.DeleteEntity(secondWireBody);

                // On failure, m_isGlEntityCreated is still set, and the last angle message, if
                // any, is shown again.
                if (!isValid)
                {
                    m_isGlEntityCreated = true;
                    if (m_AngleDimMsg != "")
                    {
                        bool isVisible = ((m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle);
                        SetValueToRow(isVisible, "Angle", m_AngleDimMsg, mColorAngle);
                    }
                    return;
                }

                eMeasureFeatureRedrawOption = MeasureAngleType.Anglular;
            }
            else if (PsUtility.IsPlanarFace(firstEntityTag) && PsUtility.IsPlanarFace(secondEntityTag))
            {
                // Planar faces are measured on their tags directly, without the instance
                // transforms used for lines.
                if (!AngleBetweenFaces((ENTITY_t)firstEntityTag, (ENTITY_t)secondEntityTag, ref m_dAngle))
                {
                    m_isGlEntityCreated = true;
                    if (m_AngleDimMsg != "")
                    {
                        bool isVisible = ((m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle);
                        SetValueToRow(isVisible, "Angle", m_AngleDimMsg, mColorAngle);
                    }
                    return;
                }
                eMeasureFeatureRedrawOption = MeasureAngleType.FaceAngle;
            }

            // Example: with a factor of 1, an angle of 90 is formatted as 90 in display units; a
            // factor of 0.5 would show 45.
            m_dAngleConversionFactor = CADDocument.GetAngularDisplayConverFactor();
            // Only a positive angle updates the row, so an angle of exactly 0 shows nothing new.
            if (m_dAngle > 0)
            {
                GetAngDimInStringFormat(m_dAngle * m_dAngleConversionFactor, ref m_AngleDimMsg);
                bool isVisible = ((m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle);
                SetValueToRow(isVisible, "Angle", m_AngleDimMsg, mColorAngle);
            }
        }

        /// <summary>
        /// Function to redraw if face angle measure
        /// </summary>
        private void FaceAngularRedraw()
        {
            // Converts the 0–255 channels of mColorAngle to the 0–1 range used by GL; a channel of
            // 255 gives 1.0 and 128 gives about 0.502.
            float[] angleColor = new float[4];
            if (!mColorAngle.IsEmpty)
            {
                angleColor[0] = ((float)mColorAngle.R) / 255;
                angleColor[1] = ((float)mColorAngle.G) / 255;
                angleColor[2] = ((float)mColorAngle.B) / 255;
                angleColor[3] = ((float)mColorAngle.A) / 255;
                gl.Color4d(angleColor[0], angleColor[1], angleColor[2], angleColor[3]);
            }
            else
            {
                // An empty color falls back to opaque blue, and the arrows below get the same
                // values.
                angleColor[2] = 1;
                angleColor[3] = 1;
                gl.Color4d(0, 0, 1, 1);
            }

            if (m_AngExtLine1_StartPnt != null && m_AngExtLine2_StartPnt != null)
            {
                // The first external line/edges will always be created and drawed. eg:  STAE --> STAF
                GlUtility.DrawArrow(m_AngExtLine1_StartPnt, m_AngExtLine2_StartPnt, true, 50, angleColor);
            }
            // Both lines are drawn from the first line's start point, and each is drawn only when
            // its two points exist.
            if (m_AngExtLine1_StartPnt != null && m_AngExtLine2_EndPnt != null)
            {
                // The second external line/selected edge will be drawed if the user selects two lines/edges. eg:  STAE --> ELAF
                //For two perpendicular Faces also we need to drwa 3rd extenal line form starting point of line1 to ending point of line2;  STAE->SELAE
                GlUtility.DrawArrow(m_AngExtLine1_StartPnt, m_AngExtLine2_EndPnt, true, 50, angleColor);
            }

            double[] pnt1 = new double[3];
            double[] pnt2 = new double[3];
            double[] screenpnt1 = new double[3];
            double[] screenpnt2 = new double[3];
            // The arc needs all three points; otherwise pnt1 and pnt2 stay at zero.
            if (m_AngExtLine1_StartPnt != null && m_AngExtLine2_StartPnt != null && m_AngExtLine2_EndPnt != null)
            {
                // Compute and draw the arc between the two external lines.
                GlUtility.ComputeArcStartEndPoint(m_AngExtLine1_StartPnt, m_AngExtLine2_StartPnt, m_AngExtLine2_EndPnt, 25, pnt1, pnt2);
                // Screen coordinates are used only to choose which end of the arc gets the text.
                GlUtility.ConvertGlPntToScreenPnt(pnt1, screenpnt1);
                GlUtility.ConvertGlPntToScreenPnt(pnt2, screenpnt2);
                m_aPointList = PsUtility.ArcComputePolyLine(m_AngExtLine1_StartPnt, pnt1, pnt2);
                GlUtility.DrawDimensionArc(m_AngExtLine1_StartPnt, pnt1, pnt2, m_aPointList, angleColor, true);
            }

            // Calculate the point where angle should be drawn and draw it.
            double[] angleTextPnt = new double[3];// point at which the angle string is written
            // The text goes at the arc end further right on screen; without an arc, both screen
            // points are zero, so pnt2, the origin, is used.
            if (screenpnt1[0] > screenpnt2[0])
            {
                angleTextPnt[0] = pnt1[0];
                angleTextPnt[1] = pnt1[1];
                angleTextPnt[2] = pnt1[2];
            }
            else
            {
                angleTextPnt[0] = pnt2[0];
                angleTextPnt[1] = pnt2[1];
                angleTextPnt[2] = pnt2[2];
            }
            // The angle text is always drawn opaque black, whatever the arc color.
            angleColor[0] = angleColor[1] = angleColor[2] = 0;
            angleColor[3] = 1;
            Draw3DText(angleTextPnt, m_AngleDimMsg, angleColor);
            angleColor = null;
            angleTextPnt = null;
            pnt1 = null;
            screenpnt1 = null;
            pnt2 = null;
            screenpnt2 = null;
        }
        #endregion
        #endregion
    }
}
