/*
 * Runs a CAD feature that turns the bodies of the document's root part into an assembly in a new
 * document, with one part object per body. The user either keeps "All solid bodies" checked, or
 * clears it and picks at least two solid bodies. Each pick passes through PickedEntityValidate and
 * then PickedEntity and AddToListView, which keep the list view and m_SelectedBodies in step. OK
 * calls OpenAssemblyInNewDoc: it copies the root object folder into a new document, makes Object1
 * the assembly, and has CreateObjFolders_from_InputTree write a part folder and an esComponent
 * entry for each chosen body. Initialize has to run before any pick or OK, because it sets
 * m_SelectedFileItemNode and builds the context menu.
 */
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Windows.Forms;
using System.Xml;
using UnifiedInterop;
using Misc = Infragistics.Win.Misc;
using MenuItem = System.Windows.Forms.MenuItem;
namespace DRARINIX.TalviNix
{
    public class DRARINIXMultibodyToAssembly :
            CADFeatureBase,
            IFeatureUI,
             ICADFeature,
             ITreeEvents
    {
        /// <summary>
        /// Which kind of pick PickedEntityValidate accepts: faces while all bodies are exported,
        /// bodies while the user picks them by hand.
        /// </summary>
        private enum SelectedEntity { Face, Body };
        /// <summary>
        /// Root node of the tree, taken as the part to split. It is set in Initialize and read by
        /// every export step, so OK needs Initialize to have run first.
        /// </summary>
        FileItemNode m_SelectedFileItemNode;
        private SelectedEntity m_nSelectedEntity;
        private IGContextMenu m_Contextmenu;
        /// <summary>
        /// Bodies chosen by hand, kept in step with bodyListView with one entry per list item.
        /// CreateObjFolders_from_InputTree reads it when the check box is clear.
        /// </summary>
        private List<EntityItemNode> m_SelectedBodies = new List<EntityItemNode>();
        /// <summary>
        /// Counter for new object folder names. It starts at 1 because the assembly takes Object1.
        /// It lives on the instance, so numbering goes on from the last value used.
        /// </summary>
        private int ObjectIndex = 1;

        private System.ComponentModel.IContainer components;
        private DRARINIXCheckBox ExportAllSolidsChckBox;
        private DRARINIXGroupBox selectBodyGroupBox;
        private DRARINIXListView bodyListView;
        private DRARINIXGroupBox ChckboxGroupBox;
        private DRARINIXLabel bodiesCntLbl;
        private DRARINIXPanel mainPnl;
        private DRARINIXPanel btnPnl;
        private System.Windows.Forms.Panel mainUIPnl;
        protected DRARINIXButton okButton;
        protected DRARINIXButton cancelBtn;
        private DRARINIXLabel nulltxtLbl;
        private System.Windows.Forms.Panel selectedBodiesPnl;

        public DRARINIXMultibodyToAssembly()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method to do when ends the feature.
        /// </summary>
        public void End()
        {
            // Drops the input part, clears document selection and highlight, removes the feature's
            // display node and forgets the picked bodies.
            if (m_SelectedFileItemNode != null) { m_SelectedFileItemNode = null; }
            ClearSelectAndHighlightEnty();
            ClearFeatureDisplayNode();
            m_SelectedBodies.Clear();
        }

        /// <summary>
        /// Method to get the name of the feature.
        /// </summary>
        /// <returns></returns>
        public string GetFeatureName()
        {
            return "Multibody to Assembly";
        }

        /// <summary>
        /// Method to get the Title of the Message Dialog Box title.
        /// </summary>
        /// <returns></returns>
        public string GetDisplayTitle()
        {
            return "Multibody to Assembly";
        }

        /// <summary>
        /// Method to initialize feature .
        /// </summary>
        public void Initialize()
        {
            Dock = DockStyle.Fill;
            // Starts in face-pick mode to match the check box, which starts checked; clearing the
            // check box switches to body picking.
            SetPickFilter((int)ENTITYTYPE.GNTY_FACE);
            m_nSelectedEntity = SelectedEntity.Face;
            DRARINIXTree tree = CADDocument.GetTree();
            // Any tree selection left from before the feature started is cleared, along with the
            // document's selected entities, so it is not read as a pick.
            if (tree.SelectedNodes.Count > 0)
            {
                tree.SelectedNodes.Clear();
                if (tree.ActiveNode != null)
                {
                    tree.ActiveNode = null;
                }
                CADDocument.ClearSelectedEntities();
                CADDocument.RefreshDisplay();
            }

            //Get the tree Root node(which is file item node).
            DRARINIXTreeNode inputParentNode = tree.Nodes[0] as DRARINIXTreeNode;
            // The first tree node is the input part; if it is not a FileItemNode, the as-cast
            // leaves m_SelectedFileItemNode null.
            if (inputParentNode != null)
            {
                m_SelectedFileItemNode = inputParentNode as FileItemNode;
            }
            // Context menu for the body list. Item 0 is Remove, the only item with an image, and
            // item 1 is Remove All. bodyListView_MouseDown toggles them by these indexes, while
            // menuItem_Click tells them apart by their text.
            m_Contextmenu = new IGContextMenu();
            m_Contextmenu.Style = MenuStyle.Office2007;

            // Create images for the menu items.
            ImageList idl = new ImageList();
            idl.Images.Add(Properties.Resources.Close);
            m_Contextmenu.ImageList = idl;

            IGMenuItem menuitem = new IGMenuItem("Remove", new EventHandler(menuItem_Click));
            menuitem.Image = 0;
            m_Contextmenu.MenuItems.Add(menuitem);
            m_Contextmenu.MenuItems.Add(new IGMenuItem("Remove All", new EventHandler(menuItem_Click)));
            (Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;
            // Replaces the image size set in InitializeComponent.
            bodyListView.ViewSettingsList.ImageSize = new System.Drawing.Size(-1, -1);
            // The selected bodies panel starts hidden, so the buttons move up into its place.
            // ExportAllSolidsChckBox_CheckedChanged moves them back below it when it is shown.
            btnPnl.Location = selectedBodiesPnl.Location;
        }

        /// <summary>
        /// Handles both context menu items. Remove drops only the list items selected at that
        /// moment and their bodies. Remove All also restores each item's entity properties through
        /// RestoreListViewItems. Afterwards the document selection is cleared, OK is re-evaluated
        /// and the list hides when it is empty.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            IGMenuItem menuItem = sender as IGMenuItem;
            if (menuItem == null)
            {
                return;
            }
            // If nothing is selected in the document at the start, ClearSelectAndHighlightEnty may
            // find nothing to clear and skip its own refresh, so a refresh is forced at the end.
            bool isDocumentRerfreshReq = false;
            if (CADDocument.GetSelectedEntities().Count == 0)
            {
                isDocumentRerfreshReq = true;
            }
            switch (menuItem.Text)
            {
                case "Remove":

                    if (bodyListView.SelectedItems != null && bodyListView.SelectedItems.Count > 0)
                    {
                        // The selected items are copied first, so that removing them from
                        // bodyListView.Items does not change the collection being walked.
                        List<UltraListViewItem> selectedItems = new List<UltraListViewItem>();
                        foreach (var selected in bodyListView.SelectedItems)
                        {
                            selectedItems.Add(selected);
                        }
                        foreach (var selected in selectedItems)
                        {
                            PickedEntRestoreData pickedEntRestoreData = selected.Tag as PickedEntRestoreData;
                            // The body leaves m_SelectedBodies so it is no longer exported. Its
                            // restore data is disposed without a RestoreProperties call, unlike
                            // Remove All.
                            if (m_SelectedBodies.Contains(pickedEntRestoreData.Node as EntityItemNode))
                            {
                                m_SelectedBodies.Remove(pickedEntRestoreData.Node as EntityItemNode);
                            }
                            pickedEntRestoreData.Dispose();
                            bodyListView.Items.Remove(selected);
                        }
                    }
                    break;
                case "Remove All":
                    RestoreListViewItems();
                    break;
            }
            ClearSelectAndHighlightEnty();
            EnableDisableOkButton();
            // An empty list is hidden so the "Select a body" label that fills the same group box
            // shows again.
            if (bodyListView.Items.Count == 0)
            {
                bodyListView.Visible = false;
            }
            if (isDocumentRerfreshReq)
            {
                CADDocument.RefreshDisplay();
            }
        }

        /// <summary>
        /// For each item, undoes what its restore data changed on the entity, disposes the data and
        /// detaches it from the item. It then empties both the list and m_SelectedBodies, but only
        /// when the list had items.
        /// </summary>
        private void RestoreListViewItems()
        {
            foreach (var item in bodyListView.Items)
            {
                PickedEntRestoreData pickedEntRestoreData = item.Tag as PickedEntRestoreData;
                if (pickedEntRestoreData != null)
                {
                    pickedEntRestoreData.RestoreProperties();
                    DRARINIXTreeNode node = pickedEntRestoreData.Node;
                    pickedEntRestoreData.Dispose();
                }
                item.Tag = null;
            }

            if (bodyListView.Items.Count > 0)
            {
                bodyListView.Items.Clear();
                m_SelectedBodies.Clear();
            }
        }

        public int GetFeatureUIHeight()
        {
            // Fixed height the host gets for this feature's UI.
            return 145;
        }

        /// <summary>
        /// Method to tell whether the feature has a control to show UI or not.
        /// </summary>
        /// <returns></returns>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Method to add any preview entities.
        /// </summary>
        public void ReDraw()
        {
        }

        /// <summary>
        /// getting module/assemblyname-->name, 
        /// </summary>
        private void OpenAssemblyInNewDoc()
        {
            // The new document is named after the input part with "_As Assembly.ES3D" appended; a
            // part named "Housing" gives "Housing_As Assembly.ES3D". CreateNewDocAndCopyObjFolders
            // fills newDoc, and every following step uses it.
            string strFileDialogFilter = m_SelectedFileItemNode.GetName();
            strFileDialogFilter += "_As Assembly.ES3D";
            CADDocumentBase newDoc = null;
            DRARINIXTreeNode NewlyCreatedNode1 = null;
            CADDocument.CreateNewDocAndCopyObjFolders(m_SelectedFileItemNode, strFileDialogFilter, ref newDoc);
            MelveTor.MelveTor newDocExchange = newDoc.GetMelveTorObject();
            // Builds the assembly and part objects on disk and returns the new tree root in
            // NewlyCreatedNode1.
            MultibodyPartAsAssembly(newDocExchange, ref NewlyCreatedNode1);
            (NewlyCreatedNode1 as FileItemNode).ComputeCummulativeMatrix();
            // The project is saved only after the new root node exists and its cumulative matrix
            // is computed. The document is then marked modified and handed to the host.
            newDocExchange.xmlmanager.SaveProject();
            newDoc.ChildNode = NewlyCreatedNode1 as FileItemNode;
            newDoc.DocumentState = DOCUMENTSTATE.IsModified;
            Document.AddDocument(newDoc as IDocument);
        }
        /// <summary>
        /// Turns the copied input object into the assembly. Its folder is renamed to Object1 if
        /// needed and its ProductInfo.xml becomes an Assembly record. Its parts are written, its
        /// geometry-type detail data is removed, and geominfo.x_b is deleted from its variant
        /// folder, so the assembly keeps no body geometry of its own.
        /// </summary>
        private void MultibodyPartAsAssembly(MelveTor.MelveTor newDocExchange, ref DRARINIXTreeNode NewlyCreatedNode1)
        {
            string newDocpath = newDocExchange.xmlmanager.GetDocumentFolderPath();
            string inputObjectName = m_SelectedFileItemNode.GetEsDataObject().GetFileItemObjectFolderName();

            // The assembly must sit in Object1 because SetStartupObjectData below points at
            // Object1\dv1. Directory.Move throws if an Object1 folder already exists.
            if (inputObjectName != "Object1")
            {
                Directory.Move(newDocpath + "\\Objects\\" + inputObjectName, newDocpath + "\\Objects\\Object1");
            }
            string newObjectFolderPath = newDocpath + "\\Objects\\Object1";
            string newObjectvariantFolderPath = newObjectFolderPath + "\\dv1";
            XmlDocument newObjPrdInfoXMLDoc = new XmlDocument();

            string newObjProdInfoXmlFilePath = newObjectFolderPath + "\\ProductInfo.xml";

            // CleanProductInfoXmlFile works on the loaded root element, so this file is expected
            // to exist.
            if (File.Exists(newObjProdInfoXmlFilePath))
            {
                //load the xml file into the xml document object.

                //LOAD THE FILE INTO THE XML OBJECT.
                newObjPrdInfoXMLDoc.Load(newObjProdInfoXmlFilePath);
            }

            string newObjTitleName = m_SelectedFileItemNode.GetName();
            CleanProductInfoXmlFile(newObjPrdInfoXMLDoc, newObjTitleName, "Assembly");
            // The assembly's data object works on variant dv1 under Object1.
            // CreateObjFolders_from_InputTree adds one esComponent to it per exported body, and
            // only then is it saved.
            EsDataObject newObjEsDataObject = new EsDataObject(newObjPrdInfoXMLDoc, "dv1", newObjectvariantFolderPath, true);
            newObjEsDataObject.IsAVariant = true;
            CreateObjFolders_from_InputTree(m_SelectedFileItemNode, newDocExchange, newObjEsDataObject, false);
            newObjEsDataObject.Save();
            // Runs after that save and saves the detail info again on its own.
            RemoveDetailInfoDetails(newObjEsDataObject);

            DirectoryInfo dirInfo = new DirectoryInfo(newObjEsDataObject.GetFileItemObjectFolderPath() + "\\" + newObjEsDataObject.GetVariantFolderName());
            foreach (FileInfo fl in dirInfo.GetFiles())
            {
                // The file name is lowered first, so the match ignores case.
                if (string.Compare("geominfo.x_b", fl.Name.ToLower()) == 0)
                {

                    fl.Delete();
                }
            }
            newDocExchange.xmlmanager.SetObjectIndexCount(newDocExchange.xmlmanager.GetObjectIndexCount());
            // The startup object is the assembly variant, named after the input object's
            // OBJECTNAME.
            newDocExchange.SetStartupObjectData("Object1\\dv1",
                                                    (m_SelectedFileItemNode.OriginalDataObject as FileItemObject).OBJECTNAME);
            NewlyCreatedNode1 = CADDocument.CreateNodeInNewExchange(newDocExchange, null, true, m_SelectedFileItemNode);
        }

        /// <summary>
        /// Returns a folder path under Objects that does not exist yet, raising ObjectIndex and
        /// renaming objectname until a free one is found. Example: with Object2 and Object3 on disk
        /// and ObjectIndex at 2, a call with "Object2" tries "Object3", then returns the path for
        /// "Object4" and writes "Object4" back through objectname.
        /// </summary>
        private string GetObjectfolderPath(string docfolderpath, ref string objectname)
        {
            string newObjFolderName = docfolderpath + "\\Objects\\" + objectname;
            if (Directory.Exists(newObjFolderName))
            {
                objectname = "Object" + (++ObjectIndex).ToString();
                return GetObjectfolderPath(docfolderpath, ref objectname);
            }
            return newObjFolderName;
        }
        /// <summary>
        /// Walks the children of drarinixTreeNode depth first. Each exported entity gets a new
        /// ObjectN part folder with a dv1 variant, a copy of the input variant's files, a cleaned
        /// ProductInfo, a detail file trimmed to that body, and an esComponent entry in the
        /// assembly's component data. Folders are walked with the same assembly object, so nested
        /// bodies become flat components of it.
        /// </summary>
        private void CreateObjFolders_from_InputTree(DRARINIXTreeNode drarinixTreeNode, MelveTor.MelveTor newDocExchange, EsDataObject esdataObject,
                                                   bool isNodesTobedeleted)
        {
            List<DRARINIXTreeNode> listNodesTobeRemoved = new List<DRARINIXTreeNode>();
            // Files always come from the input root's variant folder, whatever node is being
            // walked, so every part starts from the same set of files.
            string inputObjectFolderPath = m_SelectedFileItemNode.GetEsDataObject().GetFileItemObjectFolderPath();
            DirectoryInfo dir = new DirectoryInfo(inputObjectFolderPath + "\\" + m_SelectedFileItemNode.GetEsDataObject().GetVariantFolderName());
            FileInfo[] fls = dir.GetFiles();
            for (int i = 0; i < drarinixTreeNode.Nodes.Count; ++i)
            {
                DRARINIXTreeNode curNode = drarinixTreeNode.Nodes[i] as DRARINIXTreeNode;
                switch (curNode.GetNodeType())
                {
                    case NODETYPE.ENTITY:

                        switch ((curNode as EntityItemNode).GetEsDataSubtype())
                        {
                            // Point clouds and point cloud curves never become parts.
                            case ESDATASUBTYPE.POINTCLOUD:
                            case ESDATASUBTYPE.POINTCLOUDCURVE:
                                continue;
                            default:
                                // With the check box clear, only bodies picked into
                                // m_SelectedBodies are exported.
                                if (!ExportAllSolidsChckBox.Checked && !m_SelectedBodies.Contains(curNode as EntityItemNode))
                                {
                                    continue;
                                }
                                string newDocoFolderPath = newDocExchange.xmlmanager.GetDocumentFolderPath(); 
                                // ObjectIndex is raised before the existence check, so with
                                // ObjectIndex at 1 the first part asks for Object2.
                                string newObjFolderName = "Object" + (++ObjectIndex).ToString();
                                string newobjFolderPath = GetObjectfolderPath(newDocoFolderPath, ref newObjFolderName);
                                string newPartVarintFolderpath = newobjFolderPath + "\\dv1";
                                System.IO.Directory.CreateDirectory(newobjFolderPath);
                                System.IO.Directory.CreateDirectory(newPartVarintFolderpath);
                                string inPrdInfoXmlFilePath = inputObjectFolderPath + "\\ProductInfo.xml";
                                XmlDocument infoXMLDoc = new XmlDocument();

                                // ProductInfo.xml is read from the input object's folder, not its
                                // variant folder, and loaded anew for each part, so each part
                                // edits its own copy.
                                if (File.Exists(inPrdInfoXmlFilePath))
                                {
                                    //load the xml file into the xml document object.

                                    //LOAD THE FILE INTO THE XML OBJECT.
                                    infoXMLDoc.Load(inPrdInfoXmlFilePath);
                                }

                                // Every file except geominfo.x_b is copied. CopyTo without
                                // overwrite throws on a name that is already present, which cannot
                                // happen in the freshly created folder.
                                foreach (var fl in fls)
                                {
                                    string filepath = Path.Combine(newPartVarintFolderpath, fl.Name);
                                    if (fl.Name.ToLower() == "geominfo.x_b")
                                    {
                                        continue;
                                    }
                                    fl.CopyTo(filepath, false);
                                }
                                // The body's name comes from NX_NAME, or from NAME when NX_NAME is
                                // not found. Only the first value is used, and a missing or empty
                                // one leaves the name as an empty string.
                                StringCollection Names = null;
                                string partpropertyVale = string.Empty;
                                string Persistanitid = string.Empty;
                                VALUE_TYPE valueType = VALUE_TYPE.StringPropType;
                                if (!(curNode as EntityItemNode).OriginalDataObject.GetPropertyData(PROPERTY.NX_NAME, ref Names, ref valueType))
                                {
                                    (curNode as EntityItemNode).OriginalDataObject.GetPropertyData(PROPERTY.NAME, ref Names, ref valueType);
                                }
                                if (Names != null && !string.IsNullOrEmpty(Names[0]))
                                {
                                    partpropertyVale = Names[0];
                                }
                                // Each part's ProductInfo is renamed to the body's name and given
                                // the doc type "Part".
                                CleanProductInfoXmlFile(infoXMLDoc, partpropertyVale, "Part");
                                // The part's data object writes into its own dv1 folder.
                                EsDataObject newPartEsDataObject = new EsDataObject(infoXMLDoc, "dv1", newPartVarintFolderpath, true);
                                newPartEsDataObject.IsAVariant = true;

                                // collaHistProdIndDoc is the new part's detail info, which is
                                // trimmed below. collaHistprodIndDoc is the assembly's component
                                // info, which receives the new esComponent. The two names differ
                                // only in case.
                                XmlDocument collaHistProdIndDoc = newPartEsDataObject.GetDetailInfoXMLDocument();
                                XmlDocument collaHistprodIndDoc = esdataObject.GetComponentInfoXMLDocument();
                                // Every component gets the same transform: the input root's
                                // cumulative one.
                                double[,] globalTrans = new EsTransfMatrix(m_SelectedFileItemNode.GetTransformation_Cum()).MATRIX;
                                StringCollection PersitantIds = null;
                                (curNode as EntityItemNode).OriginalDataObject.GetPropertyData(PROPERTY.PERSISTANTID, ref PersitantIds, ref valueType);
                                // First persistent id value, or an empty string when there is
                                // none.
                                if (PersitantIds != null && !string.IsNullOrEmpty(PersitantIds[0]))
                                {
                                    Persistanitid = PersitantIds[0];
                                }
                                // Adds the esComponent to the assembly. Its esDataLocation is the
                                // part folder name, for example Object2.
                                XmlNode esComponentNode = CreateESComponentXMLNode(esdataObject, ref collaHistprodIndDoc, partpropertyVale,
                                                                   newObjFolderName, globalTrans, m_SelectedFileItemNode, Persistanitid);
                                // The attributes added here go on the same node that
                                // CreateESComponentXMLNode returned.
                                XmlAttribute variantName = collaHistprodIndDoc.CreateAttribute("VariantName");
                                variantName.Value = String.Empty;
                                esComponentNode.Attributes.Append(variantName);

                                XmlAttribute variantLocation = collaHistprodIndDoc.CreateAttribute("VariantLocation");
                                variantLocation.Value = esdataObject.GetVariantFolderName();
                                esComponentNode.Attributes.Append(variantLocation);
                                XmlElement docRoot = collaHistProdIndDoc.DocumentElement;
                                // In the part's detail info, only the esData entry whose esId
                                // equals this tree node's TAG is kept. An entry without an esId
                                // counts as 0.
                                XmlNodeList esDataNodes = docRoot.SelectNodes("esData");
                                int nodesCount2 = esDataNodes.Count;
                                for (int j = 0; j < nodesCount2; ++j)
                                {
                                    XmlAttributeCollection atts = esDataNodes[j].Attributes;
                                    int esId = 0;
                                    for (int k = 0; k < atts.Count; ++k)
                                    {
                                        var attr = atts[k];

                                        if ("esId" == attr.Name)
                                        {
                                            esId = Convert.ToInt32(attr.Value);
                                        }
                                    }
                                    if ((esId.ToString()) != curNode.TAG)
                                    {
                                        docRoot.RemoveChild(esDataNodes[j]);
                                    }
                                }

                                // Folder entries are kept only when their ID contains the text of
                                // the tree node being walked, which is this body's parent; a body
                                // under folder "Bolts" keeps only IDs containing "Bolts". Each
                                // Folder is expected to have an ID attribute.
                                XmlNode collaHistfoldersNode = docRoot.SelectSingleNode("FoldersCollection");
                                if (collaHistfoldersNode != null)
                                {
                                    XmlNodeList folderNodes = collaHistfoldersNode.SelectNodes("Folder");
                                    // Nodes are collected first and removed afterwards, so the
                                    // list being walked does not change under the loop.
                                    List<XmlNode> RemoveNodeList = new List<XmlNode>();
                                    string folderName = drarinixTreeNode.Text;
                                    for (int j = 0; j < folderNodes.Count; ++j)
                                    {
                                        XmlNode folderNode = folderNodes[j];
                                        if (folderNode.Attributes["ID"].Value.Contains(folderName))
                                        {
                                            continue;
                                        }
                                        RemoveNodeList.Add(folderNode);
                                    }
                                    foreach (XmlNode ITEM in RemoveNodeList)
                                    {
                                        collaHistfoldersNode.RemoveChild(ITEM);
                                    }
                                }
                                // Registers the body's original data object under the part's next
                                // esId before the part is saved.
                                int esid = newPartEsDataObject.GetNextID();
                                newPartEsDataObject.AddToEsIdDatObjectsMap(esid,
                                                                                ((curNode as EntityItemNode).OriginalDataObject as DRARINIXDataObjects));
                                newPartEsDataObject.Save();
                                listNodesTobeRemoved.Add(curNode);
                                break;
                        }
                        break;
                    case NODETYPE.FOLDER:
                        // Subfolders use the same assembly object and deletion flag.
                        CreateObjFolders_from_InputTree(curNode, newDocExchange, esdataObject, isNodesTobedeleted);
                        listNodesTobeRemoved.Add(curNode);
                        break;
                }
            }
            // Nodes are removed only after the loop, so the index walk over Nodes stays valid.
            // MultibodyPartAsAssembly passes false, so the input tree is left intact there.
            if (isNodesTobedeleted)
            {
                foreach (var nde in listNodesTobeRemoved)
                {
                    nde.Remove();
                }
            }
        }

        /// <summary>
        /// Removes from the assembly's detail info each esData entry whose esDataType is Geometry,
        /// Datum, Pmi, PointCloud, ESGroup, ESDatum or Tesselation, then saves. Entries of other
        /// types, or with no esDataType, stay.
        /// </summary>
        private void RemoveDetailInfoDetails(EsDataObject esDataObject)
        {
            var doc = esDataObject.GetDetailInfoXMLDocument();
            XmlElement docRoot = doc.DocumentElement;
            XmlNodeList esDataNodes = docRoot.SelectNodes("esData");
            int nodesCount2 = esDataNodes.Count;
            for (int j = 0; j < nodesCount2; ++j)
            {
                XmlAttributeCollection atts = esDataNodes[j].Attributes;
                for (int k = 0; k < atts.Count; ++k)
                {
                    var attr = atts[k];

                    if ("esDataType" == attr.Name)
                    {
                        switch (attr.Value)
                        {
                            case "Geometry":
                            case "Datum":
                            case "Pmi":
                            case "PointCloud":
                            case "ESGroup":
                            case "ESDatum":
                            case "Tesselation":
                                docRoot.RemoveChild(esDataNodes[j]);
                                break;
                            default:
                                continue;
                        }
                    }
                }
            }
            esDataObject.Save();
        }

        /// <summary>
        /// Rewrites a ProductInfo document in memory. It sets esDocType, removes esLocation,
        /// empties esExternalMetaNode, sets the Name and DocType properties and removes every other
        /// Property under esMetaData. Property names match regardless of case, so a property named
        /// "NAME" gets propertyValue. The elements esObjectData, esDocType, esLocation, esMetaData
        /// and esExternalMetaNode are expected to exist. Nothing is written to disk here.
        /// </summary>
        private void CleanProductInfoXmlFile(XmlDocument productInfoxmldoc, string propertyValue, string doctype)
        {
            XmlElement productroot = productInfoxmldoc.DocumentElement;
            XmlNode objectNode = productroot.SelectSingleNode("esObjectData");
            objectNode.SelectSingleNode("esDocType").InnerText = doctype;
            XmlNode localnode = objectNode.SelectSingleNode("esLocation");
            objectNode.RemoveChild(localnode);
            XmlNode metaDataNode = productroot.SelectSingleNode("esMetaData");

            XmlNode esExtrnalnode = metaDataNode.SelectSingleNode("esExternalMetaNode");
            esExtrnalnode.RemoveAll();
            // Removing the extetnal properties
            XmlNodeList propertyList = metaDataNode.SelectNodes("Property");

            for (int i = 0; i < propertyList.Count; i++)
            {
                XmlNode attrName = propertyList[i];
                string attrvalue = attrName.Attributes["Name"].Value;
                if (string.Compare(attrvalue.ToLower(), "name") == 0)
                {
                    attrName.Attributes["Value"].Value = propertyValue;
                }
                if (string.Compare(attrvalue.ToLower(), "doctype") == 0)
                {
                    attrName.Attributes["Value"].Value = doctype;

                }
            }
            // Removal runs as a second pass, after the kept properties have their new values.
            for (int i = 0; i < propertyList.Count; i++)
            {
                XmlNode attrName = propertyList[i];
                string attrvalue = attrName.Attributes["Name"].Value;

                if ((string.Compare(attrvalue.ToLower(), "name") != 0) && (string.Compare(attrvalue.ToLower(), "doctype") != 0))
                {

                    metaDataNode.RemoveChild(attrName);
                }
            }
        }

        /// <summary>
        /// Builds an esComponent element in the assembly's component info. It has esName and
        /// esDataLocation attributes, a new esComponentID from EsDataObj, and the matrix as
        /// esTransformation text. It also has esBlank and esExclude set to false, and esMetaData
        /// with an empty esExternalMetaNode plus NativeCAD_Name and Persistantid_Primary string
        /// properties. The element is added to EsDataObj's component list and returned so the
        /// caller can add more attributes.
        /// </summary>
        private XmlNode CreateESComponentXMLNode(EsDataObject EsDataObj, ref XmlDocument ComponentInfoDoc, string objectName,
                                       string objectFolderName, double[,] localTransformationmatrix, FileItemNode fileNode, string Persistentid)
        {
            XmlElement ComponentRoot = ComponentInfoDoc.DocumentElement;

            XmlNode esComponentNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esComponent", "");

            XmlAttribute nameOfTheObject = ComponentInfoDoc.CreateAttribute("esName");
            nameOfTheObject.Value = objectName;

            XmlAttribute esDataLocationAttr = ComponentInfoDoc.CreateAttribute("esDataLocation");
            esDataLocationAttr.Value = objectFolderName;

            esComponentNode.Attributes.Append(nameOfTheObject);
            esComponentNode.Attributes.Append(esDataLocationAttr);

            XmlNode id = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esComponentID", "");
            id.InnerText = EsDataObj.GetComponentNextID().ToString();
            esComponentNode.AppendChild(id);

            XmlNode transformation = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esTransformation", "");
            transformation.InnerText = fileNode.GetStringForTransMatrixArray(localTransformationmatrix);
            esComponentNode.AppendChild(transformation);

            XmlNode esBlankNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esBlank", "");
            esBlankNode.InnerText = "false";
            esComponentNode.AppendChild(esBlankNode);

            XmlNode esExcludeNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esExclude", "");
            esExcludeNode.InnerText = "false";
            esComponentNode.AppendChild(esExcludeNode);

            XmlNode metaDataNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esMetaData", "");
            XmlNode esExtrnalMataDataNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esExternalMetaNode", "");
            metaDataNode.AppendChild(esExtrnalMataDataNode);
            esComponentNode.AppendChild(metaDataNode);

            XmlAttribute propName = ComponentInfoDoc.CreateAttribute("Name");
            propName.Value = "NativeCAD_Name";
            XmlAttribute propvalue = ComponentInfoDoc.CreateAttribute("Value");
            propvalue.Value = objectName;
            XmlAttribute propValuetype = ComponentInfoDoc.CreateAttribute("VALUE_TYPE");
            propValuetype.Value = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueTypeAsString(VALUE_TYPE.StringPropType);
            XmlNode PropElem = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "Property", null);
            PropElem.Attributes.Append(propName);
            PropElem.Attributes.Append(propvalue);
            PropElem.Attributes.Append(propValuetype);
            // Finds the esMetaData element appended to esComponentNode just above.
            XmlNode exMetaDataNode = esComponentNode.SelectSingleNode("esMetaData");

            /*Embedding Persitantid_primary in the parts*/
            if (exMetaDataNode != null)
            {
                XmlNodeList exMetaDataNodePropnd = exMetaDataNode.SelectNodes("Property");
                exMetaDataNode.AppendChild(PropElem);
            }
            propName = ComponentInfoDoc.CreateAttribute("Name");
            propName.Value = "Persistantid_Primary";
            propvalue = ComponentInfoDoc.CreateAttribute("Value");
            propvalue.Value = Persistentid;
            propValuetype = ComponentInfoDoc.CreateAttribute("VALUE_TYPE");
            propValuetype.Value = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueTypeAsString(VALUE_TYPE.StringPropType);
            XmlNode PersistnatIdelem = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "Property", null);
            PersistnatIdelem.Attributes.Append(propName);
            PersistnatIdelem.Attributes.Append(propvalue);
            PersistnatIdelem.Attributes.Append(propValuetype);

            if (exMetaDataNode != null)
            {
                XmlNodeList exMetaDataNodePropnd = exMetaDataNode.SelectNodes("Property");
                exMetaDataNode.AppendChild(PersistnatIdelem);
            }
            EsDataObj.AddComponentNodeToComponentListNode(esComponentNode);
            return esComponentNode;
        }

        /// <summary>
        /// Drops the input part before asking the document to reset the feature.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            m_SelectedFileItemNode = null;
            CADDocument.ResetFeature();
        }

        /// <summary>
        /// Builds and opens the assembly document, then resets the feature and clears the picked
        /// bodies, selection and highlight in the current document.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            OpenAssemblyInNewDoc();
            CADDocument.ResetFeature();
            CADDocument.RefreshDisplay();
            m_SelectedBodies.Clear();
            CADDocument.ClearSelectedEntities();
            CADDocument.ClearHighLightedEntities();
        }

        /// <summary>
        /// Method to determine if  the feature UI to be displayed
        /// at the bottom by default or in the Feature ribbon.
        /// </summary>
        /// <returns></returns>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public void OnTreeLostFocus()
        {

        }

        /// <summary>
        /// When an entity node is picked in the tree, its original body id is added to the list and
        /// the node is then selected in the document with id -1. Other node types only refresh the
        /// display. Both paths return true.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            Pair pair1 = new Pair();
            DRARINIXTreeNode selectedTreeNode = null;
            if (((DRARINIXTreeNode)node).GetNodeType() == NODETYPE.ENTITY)
            {
                selectedTreeNode = (DRARINIXTreeNode)node;
                EntityItemNode entitynode = (EntityItemNode)selectedTreeNode;
                pair1.First = entitynode.GetOriginalBody();
                pair1.Second = entitynode;
                AddToListView(pair1);
            }
            if (selectedTreeNode != null)
            {

                CADDocument.AddSelectedEntity(new Pair(-1, node));
                return true;
            }
            CADDocument.RefreshDisplay();
            return true;
        }

        /// <summary>
        /// Checked: hides the pick panel and list, goes back to face picking and discards the
        /// picked bodies, restoring their entities. Cleared: moves the buttons below the now
        /// visible panel and switches to body picking. OK is re-evaluated either way.
        /// </summary>
        private void ExportAllSolidsChckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ExportAllSolidsChckBox.Checked)
            {
                selectedBodiesPnl.Visible = false;
                bodyListView.Visible = false;
                SetPickFilter((int)ENTITYTYPE.GNTY_FACE);
                m_nSelectedEntity = SelectedEntity.Face;
                m_SelectedBodies.Clear();
                btnPnl.Location = selectedBodiesPnl.Location;
                ClearSelectAndHighlightEnty();
                RestoreListViewItems();

            }
            else
            {
                // With the designer's values, the panel sits at y 48 and is 120 high, so the
                // buttons go to y 168.
                btnPnl.Location = new Point(btnPnl.Location.X, (selectedBodiesPnl.Location.Y + selectedBodiesPnl.Size.Height));
                SetPickFilter((int)PICKFILTER.BODY);
                m_nSelectedEntity = SelectedEntity.Body;
                selectedBodiesPnl.Visible = true;

            }
            EnableDisableOkButton();
        }

        /// <summary>
        /// The host gets these delegates to report picks and to filter them. Each get creates a new
        /// delegate.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get { return new OnPickSelected(PickedEntity); }
        }
        OnPickValidate ICADFeature.PickValidate
        {
            get { return new OnPickValidate(PickedEntityValidate); }
        }

        /// <summary>
        /// Only the first picked pair is added. Every body in m_SelectedBodies is then selected
        /// again in the document. The method returns false whether or not anything was added.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs.Count == 0)
            {
                return false; ;
            }
            Pair pair = e.PsIDs[0] as Pair;
            AddToListView(pair);
            SelectAndHighlightdBodies(m_SelectedBodies);
            return false;
        }

        /// <summary>
        /// The parameter shadows the field of the same name; each body is selected with id -1.
        /// </summary>
        private void SelectAndHighlightdBodies(List<EntityItemNode> m_SelectedBodies)
        {
            for (int i = 0; i < m_SelectedBodies.Count; i++)
            {
                CADDocument.AddSelectedEntity(new Pair(-1, m_SelectedBodies[i]));
            }
        }

        /// <summary>
        /// Adds a picked solid body to the list and to m_SelectedBodies together; pair.First is the
        /// entity id and pair.Second its tree node. It returns false when all bodies are exported,
        /// when the body is already listed under its id with the same node, or when SetToFilterList
        /// leaves the item without a Tag because the id is not a solid.
        /// </summary>
        private bool AddToListView(Pair pair)
        {
            if (ExportAllSolidsChckBox.Checked)
            {
                return false;
            }
            DRARINIXTreeNode node = pair.Second as DRARINIXTreeNode;

            int intId = Convert.ToInt32(pair.First);
            string uniqueref = node.GetUniqueRef();
            bool isadded = false;
            // List items are keyed by entity id, so the same node under the same id is not added
            // twice.
            if (bodyListView.Items.Exists(intId.ToString()) || bodyListView.Items.Exists(uniqueref))
            {
                if ((bodyListView.Items[intId.ToString()].Tag as PickedEntRestoreData).Node == (pair.Second as DRARINIXTreeNode))
                {
                    return false;
                }
            }


            UltraListViewItem listViewItem = new UltraListViewItem();
            if (node.GetNodeType() == NODETYPE.ENTITY)
            {
                EntityItemNode entityItemNode = node as EntityItemNode;
                listViewItem = SetToFilterList(intId, entityItemNode);
                isadded = listViewItem.Tag != null;
                if (isadded)
                {
                    m_SelectedBodies.Add(entityItemNode);
                }
            }
            if (isadded)
            {
                // The new item becomes the only selected item and the active one, and the list is
                // shown over the "Select a body" label.
                listViewItem.Key = intId.ToString();
                bodyListView.Items.Add(listViewItem);
                bodyListView.SelectedItems.Clear();
                bodyListView.SelectedItems.Add(listViewItem);
                bodyListView.ActiveItem = listViewItem;
                bodyListView.Visible = true;
                EnableDisableOkButton();
            }
            return isadded;
        }

        /// <summary>
        /// OK needs either the export-all option or at least two listed bodies: one listed body
        /// leaves it disabled, and a second enables it.
        /// </summary>
        private void EnableDisableOkButton()
        {
            if (ExportAllSolidsChckBox.Checked || (bodyListView.Items.Count > 1))
            {
                okButton.Enabled = true;
            }
            else
                okButton.Enabled = false;
        }

        /// <summary>
        /// Only a solid gets a filled item, shown as BODY&lt;id&gt; with restore data in Tag; id 57
        /// gives "BODY&lt;57&gt;". For any other entity type an empty item with a null Tag comes
        /// back, which AddToListView reads as not added.
        /// </summary>
        private UltraListViewItem SetToFilterList(int SelctedEntyid, EntityItemNode entityItemNode)
        {
            UltraListViewItem Item = new UltraListViewItem();
            if (PsUtility.GetEntityType(SelctedEntyid) == ENTITYTYPE.SOLID)
            {
                Item.Value = "BODY<" + SelctedEntyid.ToString() + ">";
                Item.Appearance.Image = Properties.Resources.SolidBody;
                PickedEntRestoreData pickedEntRestoreData = new PickedEntRestoreData(SelctedEntyid, entityItemNode);
                Item.Tag = pickedEntRestoreData;

                Item.Key = SelctedEntyid.ToString();
            }

            return Item;
        }

        /// <summary>
        /// Filters the host's picked list in place. Only entity nodes pass: in face mode only
        /// faces, in body mode only ids equal to the node's original body. Valid pairs keep their
        /// order and the rest are dropped.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            ArrayList validList = new ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                Pair pair = (Pair)pickedents[i];
                DRARINIXTreeNode node = pair.Second as DRARINIXTreeNode;
                if (node.GetNodeType() == NODETYPE.ENTITY)
                {
                    if (m_nSelectedEntity == SelectedEntity.Face)
                    {
                        if (PsUtility.IsFace(Convert.ToInt32(pair.First)))
                        {
                            validList.Add(pickedents[i]);
                        }
                    }
                    else if (m_nSelectedEntity == SelectedEntity.Body)
                    {
                        EntityItemNode entityItemNode = node as EntityItemNode;
                        int bodyId = Convert.ToInt32(pair.First);
                        if (entityItemNode.GetOriginalBody() == bodyId)
                        {
                            validList.Add(pickedents[i]);
                        }
                    }
                }
            }
            pickedents.Clear();
            pickedents.AddRange(validList.Clone() as ICollection);
        }

        /// <summary>
        /// Any tree selection is cleared first so it does not compete with the list. A right click
        /// over a non-empty list selects the item under the cursor and its entity in the document,
        /// then shows the context menu. A left click selects the entity of the item under the
        /// cursor; on empty space it clears both the list and the document selection.
        /// </summary>
        private void bodyListView_MouseDown(object sender, MouseEventArgs e)
        {
            DRARINIXTree drarinixTree = CADDocument.GetTree();
            if (drarinixTree.SelectedNodes.Count > 0)
            {
                drarinixTree.SelectedNodes.Clear();
                drarinixTree.Override.ResetActiveNodeAppearance();

            }
            if (e.Button == MouseButtons.Right)
            {
                bodyListView.ContextMenu = m_Contextmenu;
                if (bodyListView.Items != null && bodyListView.Items.Count > 0)
                {
                    UltraListViewItem contextSelectedItem = bodyListView.ItemFromPoint(e.Location);
                    if (contextSelectedItem != null)
                    {

                        bodyListView.SelectedItems.Clear();
                        bodyListView.SelectedItems.Add(contextSelectedItem);
                        bodyListView.ActiveItem = contextSelectedItem;
                        CADDocument.ClearSelectedEntities();
                        PickedEntRestoreData pickedEntRestoreData = contextSelectedItem.Tag as PickedEntRestoreData;
                        Pair pair = new Pair(pickedEntRestoreData.EntityId, pickedEntRestoreData.Node);
                        CADDocument.AddSelectedEntity(pair);
                    }

                    if (bodyListView.Items.Count == 1)
                    {
                        bodyListView.ContextMenu.MenuItems[1].Visible = false;

                    }
                    else
                    {
                        bodyListView.ContextMenu.MenuItems[1].Visible = true;
                    }
                    // Remove is shown only when some list item is selected; Remove All is shown
                    // here in both cases.
                    if (bodyListView.SelectedItems != null && bodyListView.SelectedItems.Count > 0)
                    {
                        bodyListView.ContextMenu.MenuItems[0].Visible = true;
                        bodyListView.ContextMenu.MenuItems[1].Visible = true;

                    }
                    else
                    {
                        bodyListView.ContextMenu.MenuItems[0].Visible = false;
                        bodyListView.ContextMenu.MenuItems[1].Visible = true;
                    }
                    Document.RefreshDisplay();
                    bodyListView.ContextMenu.Show(bodyListView, new Point(e.X, e.Y));
                }
                else
                {
                    bodyListView.ContextMenu = null;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // The group header turns bold on a left click and back to plain when the mouse
                // leaves the list.
                selectBodyGroupBox.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                bool refreshReq = false;
                UltraListViewItem selectedItem = bodyListView.ItemFromPoint(e.Location);
                if (selectedItem != null)
                {
                    CADDocument.ClearSelectedEntities();
                    PickedEntRestoreData pickedEntRestoreData = selectedItem.Tag as PickedEntRestoreData;
                    Pair pair = new Pair(pickedEntRestoreData.EntityId, pickedEntRestoreData.Node);
                    CADDocument.AddSelectedEntity(pair);
                    refreshReq = true;
                }
                else
                {
                    List<Pair> selList = CADDocument.GetSelectedEntities();
                    if (selList != null && selList.Count > 0)
                    {
                        bodyListView.SelectedItems.Clear();
                        refreshReq = true;
                        CADDocument.ClearSelectedEntities();
                    }
                }

                if (refreshReq)
                {
                    Document.RefreshDisplay();
                }
            }
        }

        private void bodyListView_MouseEnter(object sender, EventArgs e)
        {
            bodyListView.Focus();
        }

        private void bodyListView_MouseLeave(object sender, EventArgs e)
        {
            selectBodyGroupBox.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
        }

        /// <summary>
        /// Clears highlight and selection, refreshing only if either had entries beforehand, so a
        /// call with nothing to clear causes no redraw.
        /// </summary>
        private void ClearSelectAndHighlightEnty()
        {
            bool refreshDisplay = false;
            if (CADDocument.GetHighlightedList().Count > 0)
            {
                refreshDisplay = true;
            }
            if (CADDocument.GetSelectedEntities() != null && !refreshDisplay && (CADDocument.GetSelectedEntities().Count > 0))
            {
                refreshDisplay = true;
            }
            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();
            if (refreshDisplay)
                Document.RefreshDisplay();
        }

        /// <summary>
        /// Resets the feature only when Document is a CADDocumentBase.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            CADDocumentBase cadDoc = Document as CADDocumentBase;
            if (cadDoc != null)
                cadDoc.ResetFeature();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The base dialog's Ok, Cancel and help buttons are hidden in favour of
        /// okButton and cancelBtn in btnPnl. The check box starts checked, and selectedBodiesPnl
        /// and bodyListView start hidden, so the "Select a body" label shows once the panel
        /// appears.
        /// </summary>
        private void InitializeComponent()
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXMultibodyToAssembly));
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this.ExportAllSolidsChckBox = new DRARINIXCheckBox();
            this.selectBodyGroupBox = new DRARINIXGroupBox();
            this.bodyListView = new DRARINIXListView();
            this.nulltxtLbl = new DRARINIXLabel();
            this.bodiesCntLbl = new DRARINIXLabel();
            this.ChckboxGroupBox = new DRARINIXGroupBox();
            this.mainPnl = new DRARINIXPanel();
            this.btnPnl = new DRARINIXPanel();
            this.cancelBtn = new DRARINIXButton();
            this.okButton = new DRARINIXButton();
            this.mainUIPnl = new System.Windows.Forms.Panel();
            this.selectedBodiesPnl = new System.Windows.Forms.Panel();
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExportAllSolidsChckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectBodyGroupBox)).BeginInit();
            this.selectBodyGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bodyListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChckboxGroupBox)).BeginInit();
            this.ChckboxGroupBox.SuspendLayout();
            this.mainPnl.SuspendLayout();
            this.btnPnl.ClientArea.SuspendLayout();
            this.btnPnl.SuspendLayout();
            this.mainUIPnl.SuspendLayout();
            this.selectedBodiesPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.ClientArea.Controls.Add(this.mainUIPnl);
            this.myDialog.Size = new System.Drawing.Size(689, 207);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(507, 1);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(522, 1);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(284, 0);
            this.helpButton.Visible = false;
            // 
            // ExportAllSolidsChckBox
            // 
            appearance1.FontData.BoldAsString = "False";
            appearance1.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.ExportAllSolidsChckBox.Appearance = appearance1;
            this.ExportAllSolidsChckBox.Checked = true;
            this.ExportAllSolidsChckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ExportAllSolidsChckBox.Location = new System.Drawing.Point(6, 18);
            this.ExportAllSolidsChckBox.Name = "ExportAllSolidsChckBox";
            this.ExportAllSolidsChckBox.Size = new System.Drawing.Size(188, 21);
            this.ExportAllSolidsChckBox.TabIndex = 0;
            this.ExportAllSolidsChckBox.Text = "All solid bodies";
            this.ExportAllSolidsChckBox.CheckedChanged += new System.EventHandler(this.ExportAllSolidsChckBox_CheckedChanged);
            // 
            // selectBodyGroupBox
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BackColor2 = System.Drawing.Color.Transparent;
            this.selectBodyGroupBox.Appearance = appearance2;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
            appearance3.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
            this.selectBodyGroupBox.ContentAreaAppearance = appearance3;
            this.selectBodyGroupBox.Controls.Add(this.bodyListView);
            this.selectBodyGroupBox.Controls.Add(this.nulltxtLbl);
            this.selectBodyGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance4.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.selectBodyGroupBox.HeaderAppearance = appearance4;
            this.selectBodyGroupBox.Location = new System.Drawing.Point(0, 0);
            this.selectBodyGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.selectBodyGroupBox.Name = "selectBodyGroupBox";
            this.selectBodyGroupBox.Size = new System.Drawing.Size(202, 100);
            this.selectBodyGroupBox.TabIndex = 134;
            this.selectBodyGroupBox.Text = "Selected Body(s)";
            // 
            // bodyListView
            // 
            this.bodyListView.Location = new System.Drawing.Point(5, 17);
            this.bodyListView.Name = "bodyListView";
            this.bodyListView.Size = new System.Drawing.Size(192, 77);
            this.bodyListView.TabIndex = 0;
            this.bodyListView.Text = "( Select atleast 2 bodies )";
            this.bodyListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.bodyListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.bodyListView.ViewSettingsList.MultiColumn = false;
            this.bodyListView.Visible = false;
            this.bodyListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bodyListView_MouseDown);
            this.bodyListView.MouseEnter += new System.EventHandler(this.bodyListView_MouseEnter);
            this.bodyListView.MouseLeave += new System.EventHandler(this.bodyListView_MouseLeave);
            // 
            // nulltxtLbl
            // 
            appearance5.ForeColor = System.Drawing.Color.Gray;
            appearance5.TextHAlignAsString = "Center";
            appearance5.TextVAlignAsString = "Middle";
            this.nulltxtLbl.Appearance = appearance5;
            this.nulltxtLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nulltxtLbl.Location = new System.Drawing.Point(3, 16);
            this.nulltxtLbl.Name = "nulltxtLbl";
            this.nulltxtLbl.Size = new System.Drawing.Size(196, 81);
            this.nulltxtLbl.TabIndex = 135;
            this.nulltxtLbl.Text = "Select a body";
            // 
            // bodiesCntLbl
            // 
            appearance6.FontData.BoldAsString = "False";
            appearance6.FontData.ItalicAsString = "True";
            appearance6.FontData.SizeInPoints = 8F;
            appearance6.TextHAlignAsString = "Left";
            appearance6.TextVAlignAsString = "Middle";
            this.bodiesCntLbl.Appearance = appearance6;
            this.bodiesCntLbl.AutoSize = true;
            this.bodiesCntLbl.Location = new System.Drawing.Point(7, 103);
            this.bodiesCntLbl.Name = "bodiesCntLbl";
            this.bodiesCntLbl.Size = new System.Drawing.Size(144, 14);
            this.bodiesCntLbl.TabIndex = 134;
            this.bodiesCntLbl.Text = "Note: Select atleast 2 bodies";
            // 
            // ChckboxGroupBox
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BackColor2 = System.Drawing.Color.Transparent;
            this.ChckboxGroupBox.Appearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
            appearance8.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
            this.ChckboxGroupBox.ContentAreaAppearance = appearance8;
            this.ChckboxGroupBox.Controls.Add(this.ExportAllSolidsChckBox);
            this.ChckboxGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance9.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.ChckboxGroupBox.HeaderAppearance = appearance9;
            this.ChckboxGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ChckboxGroupBox.Name = "ChckboxGroupBox";
            this.ChckboxGroupBox.Size = new System.Drawing.Size(202, 46);
            this.ChckboxGroupBox.TabIndex = 135;
            this.ChckboxGroupBox.Text = "Export";
            // 
            // mainPnl
            // 
            this.mainPnl.AutoSize = true;
            this.mainPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainPnl.Location = new System.Drawing.Point(37, 0);
            this.mainPnl.Name = "mainPnl";
            this.mainPnl.Size = new System.Drawing.Size(0, 0);
            this.mainPnl.TabIndex = 136;
            // 
            // btnPnl
            // 
            this.btnPnl.AutoSize = true;
            this.btnPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPnl.ClientArea.Controls.Add(this.cancelBtn);
            this.btnPnl.ClientArea.Controls.Add(this.okButton);
            this.btnPnl.Location = new System.Drawing.Point(1, 168);
            this.btnPnl.Name = "btnPnl";
            this.btnPnl.Size = new System.Drawing.Size(204, 33);
            this.btnPnl.TabIndex = 133;
            // 
            // cancelBtn
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance10.Image = resources.GetObject("appearance10.Image");
            this.cancelBtn.Appearance = appearance10;
            this.cancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.cancelBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance11.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance11.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.cancelBtn.HotTrackAppearance = appearance11;
            this.cancelBtn.Location = new System.Drawing.Point(118, 6);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.cancelBtn.Name = "cancelBtn";
            appearance12.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance12.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.cancelBtn.PressedAppearance = appearance12;
            this.cancelBtn.ShowFocusRect = false;
            this.cancelBtn.ShowOutline = false;
            this.cancelBtn.Size = new System.Drawing.Size(83, 23);
            this.cancelBtn.TabIndex = 133;
            this.cancelBtn.Text = "&Cancel";
            this.cancelBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelBtn.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance13.Image = resources.GetObject("appearance13.Image");
            this.okButton.Appearance = appearance13;
            this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.okButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance14.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance14.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.okButton.HotTrackAppearance = appearance14;
            this.okButton.Location = new System.Drawing.Point(2, 6);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.okButton.Name = "okButton";
            appearance15.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance15.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.okButton.PressedAppearance = appearance15;
            this.okButton.ShowFocusRect = false;
            this.okButton.ShowOutline = false;
            this.okButton.Size = new System.Drawing.Size(83, 23);
            this.okButton.TabIndex = 132;
            this.okButton.Text = "&OK";
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // mainUIPnl
            // 
            this.mainUIPnl.AutoSize = true;
            this.mainUIPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainUIPnl.Controls.Add(this.selectedBodiesPnl);
            this.mainUIPnl.Controls.Add(this.ChckboxGroupBox);
            this.mainUIPnl.Controls.Add(this.btnPnl);
            this.mainUIPnl.Controls.Add(this.mainPnl);
            this.mainUIPnl.Location = new System.Drawing.Point(0, 0);
            this.mainUIPnl.Name = "mainUIPnl";
            this.mainUIPnl.Size = new System.Drawing.Size(209, 204);
            this.mainUIPnl.TabIndex = 137;
            // 
            // selectedBodiesPnl
            // 
            this.selectedBodiesPnl.AutoSize = true;
            this.selectedBodiesPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.selectedBodiesPnl.Controls.Add(this.selectBodyGroupBox);
            this.selectedBodiesPnl.Controls.Add(this.bodiesCntLbl);
            this.selectedBodiesPnl.Location = new System.Drawing.Point(4, 48);
            this.selectedBodiesPnl.Name = "selectedBodiesPnl";
            this.selectedBodiesPnl.Size = new System.Drawing.Size(202, 120);
            this.selectedBodiesPnl.TabIndex = 137;
            this.selectedBodiesPnl.Visible = false;
            // 
            // DRARINIXMultibodyToAssembly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXMultibodyToAssembly";
            this.Size = new System.Drawing.Size(689, 207);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ClientArea.PerformLayout();
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExportAllSolidsChckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectBodyGroupBox)).EndInit();
            this.selectBodyGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bodyListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChckboxGroupBox)).EndInit();
            this.ChckboxGroupBox.ResumeLayout(false);
            this.mainPnl.ResumeLayout(false);
            this.mainPnl.PerformLayout();
            this.btnPnl.ClientArea.ResumeLayout(false);
            this.btnPnl.ResumeLayout(false);
            this.btnPnl.PerformLayout();
            this.mainUIPnl.ResumeLayout(false);
            this.mainUIPnl.PerformLayout();
            this.selectedBodiesPnl.ResumeLayout(false);
            this.selectedBodiesPnl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
