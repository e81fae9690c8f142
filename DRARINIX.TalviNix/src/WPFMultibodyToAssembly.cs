#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Input;
using System.Xml;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.TalviNix.WPFUserControls;
using DRARINIX.CADDocuments;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;


using Pair = System.Web.UI.Pair;
#endregion

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// This is class is responsilble for creating a new document
    /// and in new document a part for selected object is created.
    /// There is only one part present in new document.
    /// </summary>
    public class WPFMultibodyToAssembly : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI,
        DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
    {
        #region Private Members

        private DRARINIX.MelveTor.FileItemNode m_SelectedFileItemNode =
            null;

        /// <summary>
        /// contains collection of Selected items
        /// </summary>
        private List<EntityItemNode> m_SelectedBodies = new List<EntityItemNode>();

        /// <summary>
        /// does the user sel feat. in cur doc 
        /// </summary>
        private SelectedEntity m_nSelectedEntity;

        /// <summary>
        /// the right click menu of the listview
        /// </summary>
        ContextMenu m_Contextmenu;

        /// <summary>
        /// collection for binding
        /// </summary>
        private ObservableCollection<ViewModel> itemCollection = new ObservableCollection<ViewModel>();

        #endregion

        /// <summary>
        /// to know what nodes are selected i.e whether its Face selected or Body selected
        /// </summary>
        private enum SelectedEntity
        {
            Face,
            Body
        };

        #region Constructors and Destructors

        
        /// <summary>
        /// Initializes the feature UI
        /// </summary>
        public WPFMultibodyToAssembly()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Fires when the feature dlg is closed
        /// </summary>
        public void End()
        {
            // The file node is dropped and the selection, highlights and body list are cleared
            // whenever the dialog closes.
            if (m_SelectedFileItemNode != null)
            {
                m_SelectedFileItemNode = null;
            }

            ClearSelectAndHighlightEnty();
            ClearFeatureDisplayNode();
            m_SelectedBodies.Clear();
        }

        /// <summary>
        /// Get Feature Name
        /// </summary>
        /// <returns></returns>
        public string GetFeatureName()
        {
            return "Multibody to Assembly";
        }

        public string GetDisplayTitle()
        {
            return "Multibody to Assembly";
        }

        /// <summary>
        /// This function is a part of event hierarchy 
        /// & is emitted whenever any feature is initialized
        /// Here we initialize the node selected by the User
        /// Also in Case there was already a selection previously,
        /// we clear that selection
        /// </summary>
        public void Initialize()
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            

            //Initialize Body option
            SetPickFilter(4);
             m_nSelectedEntity = SelectedEntity.Face;

            DRARINIX.LorlaLio.DRARINIXTree tr = CADDocument.GetTree();

            //clear selections on open
            if (tr.SelectedNodes.Count > 0)
            {
                tr.SelectedNodes.Clear();
                if (tr.ActiveNode != null)
                {
                    tr.ActiveNode = null;
                }
                CADDocument.ClearSelectedEntities();
                ((DocumentBase)CADDocument).RefreshDisplay();
            }

            // The root tree node is taken as the file to convert. If it is not a FileItemNode, the
            // field becomes null.
            DRARINIXTreeNode ccetreenode = tr.Nodes[0] as DRARINIXTreeNode;
            if (ccetreenode != null)
            {
                m_SelectedFileItemNode = ccetreenode as FileItemNode;
            }

           

            //Create ContextMenu and add items
            m_Contextmenu = new ContextMenu();

            //Create 2 Menu for removeal  and Remove all
            MenuItem removeItem = new MenuItem();
            removeItem.Header = "Remove";
            removeItem.Click += new RoutedEventHandler(menuItem_Click);
            MenuItem removeAllItem = new MenuItem();
            removeAllItem.Header = "Remove All";
            removeAllItem.Click += new RoutedEventHandler(menuItem_Click);

            m_Contextmenu.Items.Add(removeItem);
            m_Contextmenu.Items.Add(removeAllItem);

            this.bodyListView.ContextMenu = m_Contextmenu;

            // Hide Selection dropdown list
            (Document as DRARINIX.CADDocuments.CADDocumentBase).IsUnitsDropDownBtnVisible = false;

            this.bodyListView.ItemsSource = itemCollection;
        }
        #region Context Menu & list view Events
        
        /// <summary>
        /// Event for Contest Menu Item Selection 
        /// Main event for removal of selected items from bodylist view and to associated lists
        /// </summary>
        private void menuItem_Click(object sender, System.EventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null)
            {
                return;
            }

            bool anyselented = false;
            if (CADDocument.GetSelectedEntities().Count == 0)
            {
                anyselented = true;
            }

            string header = item.Header as string;
            if (header !=null)
            {
                
                switch (header)
				{
                    case "Remove":
                        if (this.bodyListView.SelectedItems == null || this.bodyListView.SelectedItems.Count <=0)
                            break;
                        List<ViewModel> removeSlctitems = new List<ViewModel>();
                        foreach (var slctitem in this.bodyListView.SelectedItems)
                        {
                            // Disposing the restore data puts back the entity's attributes before
                            // the row goes away.
                            PickedEntRestoreData data = (slctitem as ViewModel).ListViewItm.Tag as PickedEntRestoreData;
                            //Remove BodyEnty from the internal list
                            if (m_SelectedBodies.Contains(data.Node as EntityItemNode))
                            {
                                m_SelectedBodies.Remove(data.Node as EntityItemNode);
                            }
                           
                            //Perform Restore attributes 
                            data.Dispose();
                            removeSlctitems.Add(slctitem as ViewModel);
                        }
                        foreach (ViewModel removeSlctitem in removeSlctitems)
                        {
                            itemCollection.Remove(removeSlctitem);
                        }
                        break;
                    case "Remove All":
                        RestoreListViewItems();
                        break;
                }
            }

            //Clear Selection and highlight
            ClearSelectAndHighlightEnty();

            EnableDisableOkButton();
            if (anyselented)
            {
                ((DocumentBase)CADDocument).RefreshDisplay();
            }
        }
        
        private void BodyListView_GotFocus(object sender, RoutedEventArgs e)
        {
            if (itemCollection.Count >0)
            {
                // The context menu is hidden while the list is empty, so Remove and Remove All
                // cannot be chosen with nothing to act on.
                this.bodyListView.ContextMenu.Visibility = Visibility.Visible;
            }
            else
            {
                this.bodyListView.ContextMenu.Visibility = Visibility.Hidden;
            }
        }

         /// <summary>
        /// On ListView Remove All click
        /// Perform Restore propoerites and dispose the bodytem obj
        /// </summary>
        private void RestoreListViewItems()
        {
            foreach (ViewModel item in itemCollection)
            {
                ListViewItem bItem = item.ListViewItm;
                PickedEntRestoreData data = (bItem.Tag as PickedEntRestoreData);
                if (data != null)
                {
                    data.RestoreProperties();

                    data.Dispose();
                }
                bItem.Tag = null;
            }

            // The collection and m_SelectedBodies are cleared together so they stay the same
            // length.
            if (itemCollection.Count > 0)
            {
                itemCollection.Clear();
                m_SelectedBodies.Clear();
            }
        }
        #endregion
        public int GetFeatureUIHeight()
        {
            return 145;
        }

        /// <summary>
        /// Override for HasUI Virtual Function
        /// feature which sets this true will set/retrieve the values from the dlg
        /// </summary>
        /// <returns></returns>
        public bool HasUI()
        {
            return true;
        }

        public void ReDraw()
        {
        }

        /// <summary>
        /// Display Assemply file in new document window
        /// </summary>
        private void OpenAssemblyInNewDoc()
        {

            //new filename
            string strCreatedFileName = m_SelectedFileItemNode.GetName();
            // For a file node named "Bracket", the new document is "Bracket_As Assembly.ES3D".
            strCreatedFileName += "_As Assembly.ES3D";

            //Create new empty cad document
            DRARINIX.CADDocuments.CADDocumentBase newDocument = null;

            //newly created and opened node
            DRARINIX.MelveTor.DRARINIXTreeNode NewlyCreatedNode = null;

            //create and open new document hold the assembley created
            CADDocument.CreateNewDocAndCopyObjFolders(m_SelectedFileItemNode, strCreatedFileName, ref newDocument);

            //Get new doc exchange
            DRARINIX.MelveTor.MelveTor newDocExchange = newDocument.GetMelveTorObject();

            // Now do your operations
            MultibodyPartAsAssembly(newDocExchange, ref NewlyCreatedNode);// retBool;
            (NewlyCreatedNode as MelveTor.FileItemNode).ComputeCummulativeMatrix();

            //save te project to update all changes
            newDocExchange.xmlmanager.SaveProject();

            //assign created node to child node
            newDocument.ChildNode = NewlyCreatedNode as MelveTor.FileItemNode;

            //set saved state 
            newDocument.DocumentState = DOCUMENTSTATE.DOCUMENTSTATE_OPEN;

            //lets add it to citidoc
            CADDocument.AddDocument(newDocument as IDocument);
        }

        /// <summary>
        /// Converting Part file into Assembly 
        /// Set the PS body obj into a sub part
        /// </summary>
        /// <param name="newDocExchange">newly created doc exchange</param>
        /// <param name="NewlyCreatedNode1">return newly created node</param>
        private void MultibodyPartAsAssembly(DRARINIX.MelveTor.MelveTor newDocExchange, ref  DRARINIX.MelveTor.DRARINIXTreeNode NewlyCreatedNode1)
        {
            //Get the new document path
            string SessionFolder = newDocExchange.xmlmanager.GetDocumentFolderPath();
            string objectfoldername = m_SelectedFileItemNode.GetEsDataObject().GetFileItemObjectFolderName();
            
            //if original object folder name is not Object1 then make it to Object1
            if (objectfoldername != "Object1")
            {
                // The copied object folder is renamed to "Object1" because everything after this
                // builds paths from that fixed name, including "Object1\\dv1" in
                // SetStartupObjectData.
                Directory.Move(SessionFolder+"\\Objects\\"+objectfoldername, SessionFolder + "\\Objects\\" + "Object1");
            }
            string objectFolderfullpath = SessionFolder + "\\Objects\\Object1";
            string esdataObjectFolderPath = objectFolderfullpath + "\\dv1";

            XmlDocument ProductInfoDoc = new XmlDocument();
            string ProductInfopath = objectFolderfullpath + "\\ProductInfo.xml";
            if (File.Exists(ProductInfopath))
                ProductInfoDoc.Load(ProductInfopath);
            //make clean metadata info which put correct values, remove unwanted data
            string propertyValue = m_SelectedFileItemNode.GetName();
            
            // The assembly's ProductInfo takes the source file's name and doc type "Assembly".
            // Each body's ProductInfo is later given its native CAD name and doc type "Part".
            CleanProductInfoXmlFile(ProductInfoDoc, propertyValue, "Assembly");

            EsDataObject esdataObj = new EsDataObject(ProductInfoDoc, "dv1", esdataObjectFolderPath, true);
            esdataObj.IsAVariant = true;
            //Create all object folders and esdataobjects.
            // First create new esdataobject with variant folder creation.
            // Then we copy all nodes from input tree and create object folder and copy esdatafiles into new esdataobject variant folder
            // And then create entry in Component file for each part.
            CreateObjFolders_from_InputTree(m_SelectedFileItemNode, newDocExchange, esdataObj, false);

            //Save the esdatobject  which will save the componentinfo.xml after creating all childnodes.
            esdataObj.Save();

            // Runs after Save so that the assembly's detail info loses the geometry, datum, PMI,
            // tessellation and group entries copied from the part. Those now belong to the
            // individual parts.
            RemoveDetailInfoDetails(esdataObj);

            System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(esdataObj.GetFileItemObjectFolderPath()+ "\\" + esdataObj.GetVariantFolderName());
            FileInfo[] Files = dirInfo.GetFiles();
            foreach (System.IO.FileInfo file in Files)
            {
                // geominfo.x_b is removed from the assembly's variant folder because each body now
                // lives in its own part folder. The copy loop in CreateObjFolders_from_InputTree
                // skips the same file for each part. The file name is matched case-insensitively.
                if (string.Compare("geominfo.x_b", file.Name.ToLower()) == 0)
                {
                    file.Delete();
                }
            }


            // Writes the current object count back, presumably so that it is persisted with the
            // project after the new folders were added.
            newDocExchange.xmlmanager.SetObjectIndexCount(newDocExchange.xmlmanager.GetObjectIndexCount());
            // This marks Object1\dv1, the assembly, as the object to open first. The original file
            // object's name is kept as its name.
            newDocExchange.SetStartupObjectData("Object1\\dv1", (m_SelectedFileItemNode.OriginalDataObject as MelveTor.FileItemObject).OBJECTNAME);

            NewlyCreatedNode1 = CADDocument.CreateNodeInNewExchange(newDocExchange, null, true, m_SelectedFileItemNode);
        }

        private string GetObjectfolderPath(string docfolderpath,ref string objectname)
        {
            string objfolderpath = docfolderpath+ "\\Objects\\" + objectname;

            if (Directory.Exists(objfolderpath))
            {
                // If the folder already exists, the index moves on and the check runs again until
                // a free "ObjectN" is found. The caller gets that final name back through the ref
                // parameter. Because ObjectIndex is a field, the numbers keep rising across calls
                // and are never reused within one run of the feature.
                objectname = "Object" + ++ObjectIndex;
                return GetObjectfolderPath(docfolderpath,ref objectname);
            }
            return objfolderpath;
        }

        private int ObjectIndex = 1;

        
        /// <summary>
        /// From Input file take nodes and from this nodes create object floders and esdataobjects are create.
        /// Here we copy all files from esdataobject and copy to new esdataobject where as we removed those esdataobject
        /// which are not body.We keep body only.
        /// For each entity we get persistendid and set same in Component.xml so we can pickup perfectly.
        /// </summary>
        /// <param name="drarinixTreeNode"></param>
        /// <param name="newDocExchange"></param>
        /// <param name="esdataObject"></param>
        /// <param name="isNodesTobedeleted"></param>
        private void CreateObjFolders_from_InputTree(DRARINIX.MelveTor.DRARINIXTreeNode drarinixTreeNode, DRARINIX.MelveTor.MelveTor newDocExchange,
            DRARINIX.MelveTor.EsDataObject esdataObject, bool isNodesTobedeleted)
        {
            List<DRARINIXTreeNode> NodesListTobedeleted = new List<DRARINIXTreeNode>();

            //esdataobject path
            string esdataObjectfolderpath = m_SelectedFileItemNode.GetEsDataObject().GetFileItemObjectFolderPath();

            //esdataobject variant folder path
            DirectoryInfo directoryInfo = new DirectoryInfo(esdataObjectfolderpath + "\\" +
                m_SelectedFileItemNode.GetEsDataObject().GetVariantFolderName());

            //get all files in esdataobjects variant folder
            FileInfo[] esdataobjectFiles = directoryInfo.GetFiles();

            //get all geometry nodes from drarinixTreeNode
            for (int i = 0; i < drarinixTreeNode.Nodes.Count; i++)
            {
                DRARINIXTreeNode childTreeNode = drarinixTreeNode.Nodes[i] as DRARINIXTreeNode;
                switch (childTreeNode.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.NODETYPE_PS_GEOM:
                        switch ((childTreeNode as EntityItemNode).GetEsDataSubtype())
                        {
                            case UnifiedInterop.ESDATASUBTYPE.ESDATASUBTYPE_CSYS:
                                continue;
                            case UnifiedInterop.ESDATASUBTYPE.ESDATASUBTYPE_REFERENCE_PLANE:
                                continue;
                        }

                        // With "export all" checked every geometry body is taken. Otherwise only
                        // bodies the user put in the list are taken. Coordinate systems and
                        // reference planes are always skipped above.
                        if (this.ExportAllSolidsChckBox.IsChecked == false)
                        {
                            if (!m_SelectedBodies.Contains(childTreeNode as EntityItemNode))
                            {
                                continue;
                            }
                        }

                        string newDocFolderpath = newDocExchange.xmlmanager.GetDocumentFolderPath();
                        // ObjectIndex starts at 1 and is incremented before use, so the first body
                        // folder tried is Object2. Object1 is left for the assembly folder that
                        // MultibodyPartAsAssembly renames into place.
                        string nwObjectFolderName = "Object" + ++ObjectIndex;
                        string objFolderfullpath = GetObjectfolderPath(newDocFolderpath,ref nwObjectFolderName);

                        string nwESDataobjectFolderPath = objFolderfullpath + "\\dv1";
                        Directory.CreateDirectory(objFolderfullpath);
                        Directory.CreateDirectory(nwESDataobjectFolderPath);

                        //Product info path
                        string ProductInfopath = esdataObjectfolderpath + "\\ProductInfo.xml";
                        XmlDocument ProductInfoDoc = new XmlDocument();
                        if (File.Exists(ProductInfopath))
                            ProductInfoDoc.Load(ProductInfopath);

                        //copy all files from esdataobject to new esdataobject
                        foreach (FileInfo srcfile in esdataobjectFiles)
                        {
                            string targetfilePath = System.IO.Path.Combine(nwESDataobjectFolderPath, srcfile.Name);
                            // Every other file in the source variant folder is copied into the
                            // part's dv1 folder. CopyTo does not overwrite, so a file that already
                            // exists in the target throws.
                            if (srcfile.Name.ToLower() != "geominfo.x_b")
                            {
                                srcfile.CopyTo(targetfilePath);
                            }
                        }
                        //get native cad name from current node
                        string NativecadName = childTreeNode.GetNativeCADName(childTreeNode);

                        //do cleaintup operation for product info file
                        CleanProductInfoXmlFile(ProductInfoDoc, NativecadName, "Part");

                        EsDataObject esdataObj = new EsDataObject(ProductInfoDoc, "dv1", nwESDataobjectFolderPath, true);
                        esdataObj.IsAVariant = true;
                        //Just for removal of invalid details info.
                        XmlDocument nwEsdataObjectDetailInfoDocument = esdataObj.GetDetailInfoXMLDocument();

                        //Get Component info xml document
                        XmlDocument EsDataObjectcomponentinfodoc = esdataObject.GetComponentInfoXMLDocument();

                        // now extract and set data to esComponent START

                        StringCollection objectNameValues = null;
                        string objectName = string.Empty;
                        string nPID = string.Empty;
                        UnifiedInterop.VALUE_TYPE valtype =
                        UnifiedInterop.VALUE_TYPE.VALUE_TYPE_STRING;

                        // The display name falls back to PROPERTY_ACTUALNAME when PROPERTY_NAME is
                        // not available. If both are missing or empty, objectName stays empty and
                        // the component's esName is empty.
                        if (!childTreeNode.OriginalDataObject.GetPropertyData(UnifiedInterop.PROPERTY.PROPERTY_NAME, ref objectNameValues, ref valtype))
                        {
                            childTreeNode.OriginalDataObject.GetPropertyData(UnifiedInterop.PROPERTY.PROPERTY_ACTUALNAME, ref objectNameValues, ref valtype);
                        }

                        if (objectNameValues != null && !string.IsNullOrEmpty(objectNameValues[0]))
                        {
                            objectName = objectNameValues[0];
                        }

                        // Get the transformation matrix
                        double[,] TransformationMatrix = (new DRARINIX.MathUtil.EsTransfMatrix(
                            m_SelectedFileItemNode.GetTransformation_Cum())).MATRIX;

                        StringCollection persistentIdValues = null;
                        childTreeNode.OriginalDataObject.GetPropertyData(UnifiedInterop.PROPERTY.PROPERTY_PERSISTENT_ID, ref persistentIdValues, ref valtype);
                        if (persistentIdValues != null && !string.IsNullOrEmpty(persistentIdValues[0]))
                        {
                            nPID = persistentIdValues[0];
                        }

                        //create ES Component Node
                        XmlNode ESComponentXMLNode = CreateESComponentXMLNode(esdataObject,ref EsDataObjectcomponentinfodoc,
                           objectName, nwObjectFolderName, TransformationMatrix, m_SelectedFileItemNode,
                          nPID);

                        XmlAttribute variantNameAttr = EsDataObjectcomponentinfodoc.CreateAttribute("VariantName");
                        variantNameAttr.Value = "";
                        ESComponentXMLNode.Attributes.Append(variantNameAttr);

                        XmlAttribute variantLocationAttr = EsDataObjectcomponentinfodoc.CreateAttribute("VariantLocation");
                        // VariantLocation points at the assembly's own variant folder name, and
                        // VariantName is left empty.
                        variantLocationAttr.Value = esdataObject.GetVariantFolderName();
                        ESComponentXMLNode.Attributes.Append(variantLocationAttr);
                        
                        
                        //Remove geometry nodes which we are not need to exported in new file.
                        XmlElement nwEsdataInfojRootElement = nwEsdataObjectDetailInfoDocument.DocumentElement;
                        XmlNodeList xmlDetailsListGeom = nwEsdataInfojRootElement.SelectNodes("esData");
                        int NoOfNodes = xmlDetailsListGeom.Count;
                        // SelectNodes returns a list that is read before any change is made, so
                        // removing children inside this loop does not shift the indexes still to
                        // be visited.
                        for (int j = 0; j < NoOfNodes; j++)
                        {
                            XmlAttributeCollection detailsatt = xmlDetailsListGeom[j].Attributes;
                            int esiddetails = 0;
                            for (int k = 0; k < detailsatt.Count; k++)
                            {
                                XmlAttribute att = detailsatt[k];
                                if (att.Name == "esId")
                                {
                                    // Only the last "esId" attribute on an element counts, and it
                                    // is parsed as an int so its string form can be compared with
                                    // the tree node's TAG. A value that is not an integer throws a
                                    // FormatException here.
                                    esiddetails = Convert.ToInt32(att.Value);
                                }
                            }
                            // The detail info was copied whole from the source part. This keeps
                            // only the esData entry whose esId matches this body's TAG, so each
                            // new part describes just its own body.
                            if (esiddetails.ToString() != childTreeNode.TAG)
                            {
                                nwEsdataInfojRootElement.RemoveChild(xmlDetailsListGeom[j]);
                            }
                        }


                        // Also remove "folder" node from detail infoxml
                        XmlNode xmlDetailsListFolder = nwEsdataInfojRootElement.SelectSingleNode("FoldersCollection");
                        if (xmlDetailsListFolder != null)
                        {
                            XmlNodeList xmlnodeList = xmlDetailsListFolder.SelectNodes("Folder");
                            List<XmlNode> nodeTobedeleted = new List<XmlNode>();
                            string nodeText = drarinixTreeNode.Text;
                            for (int nodeindx = 0; nodeindx < xmlnodeList.Count; nodeindx++)
                            {
                                XmlNode node = (XmlNode)xmlnodeList[nodeindx];
                                // Folder entries whose ID does not contain the parent tree node's
                                // text are dropped. The match is a substring test, so an ID that
                                // merely contains that text is kept too. An entry without an ID
                                // attribute throws a NullReferenceException.
                                if (!node.Attributes["ID"].Value.Contains(nodeText))
                                {
                                    nodeTobedeleted.Add(node);
                                }
                            }
                            foreach (XmlNode node in nodeTobedeleted)
                            {
                                xmlDetailsListFolder.RemoveChild(node);
                            }
                        }

                        // Add esgeomnode object to DataObject Map
                        int geomnextID = esdataObj.GetNextID();
                        esdataObj.AddToEsIdDatObjectsMap(geomnextID,
                            (((childTreeNode as EntityItemNode).OriginalDataObject) as DRARINIX.MelveTor.DRARINIXDataObjects));

                        // now extract and set data to esComponent END

                        esdataObj.Save();
                        NodesListTobedeleted.Add(childTreeNode);
                        break;

                    case UnifiedInterop.NODETYPE.NODETYPE_ES3DMODEL_COMP:
                        //recursive if childnode is on assembly branch
                        CreateObjFolders_from_InputTree(childTreeNode, newDocExchange, esdataObject, isNodesTobedeleted);
                        NodesListTobedeleted.Add(childTreeNode);
                        break;
                    default:
                        break;
                }

            }

            //delete node when it passed
            if (isNodesTobedeleted)
            {
                foreach (DRARINIXTreeNode childTreeNode in NodesListTobedeleted)
                {
                    childTreeNode.Remove();
                }
            }
        }


        /// <summary>
        /// Clean up Details info in esdataobject.After removal of other esdataobjects esdataojbect contains invalid data which
        /// need to removed which are not relevant.
        /// </summary>
        /// <param name="esDataObject"></param>
        private void RemoveDetailInfoDetails( MelveTor.EsDataObject esDataObject)
        {
            
            XmlDocument detailInfoxmldoc = esDataObject.GetDetailInfoXMLDocument();
            XmlElement rootElement = detailInfoxmldoc.DocumentElement;
            XmlNodeList esDatalist = rootElement.SelectNodes("esData");
            int nodecount = esDatalist.Count;
            for (int i = 0; i < nodecount; i++)
            {
                XmlAttributeCollection attCollection = esDatalist[i].Attributes;
                for (int j = 0; j < attCollection.Count; j++)
                {
                    XmlAttribute att = attCollection[j];
                    if (att.Name == "esDataType")
                    {
                        switch (att.Value)
                        {
                            case "Geometry":
                            case "Datum":
                            case "Pmi":
                            case "PointCloud":
                            case "ESGroup":
                            case "ESDatum":
                            case "Tesselation":
                                {
                                    // Removal happens on the pre-read list, so later indexes stay
                                    // valid. An element with several esDataType attributes is only
                                    // removed once, because a second RemoveChild on it would
                                    // throw.
                                    rootElement.RemoveChild(esDatalist[i]);
                                }
                                break;
                        }
                    }
                }
            }
            esDataObject.Save();
        }
        
        /// <summary>
        /// Clean up esdataobject ProductInfoxml Node after removal of all other files.
        /// </summary>
        /// <param name="productInfoxmldoc"></param>
        private void CleanProductInfoXmlFile(XmlDocument productInfoxmldoc, string propertyValue,string doctype)
        {
            // Requires esObjectData, esDocType, esLocation, esMetaData and esExternalMetaNode to
            // exist. If any of them is missing this throws, as it also does for a document whose
            // ProductInfo.xml was not found.
            XmlElement rootElement = productInfoxmldoc.DocumentElement;
            XmlNode esObjectDataNode = rootElement.SelectSingleNode("esObjectData");
            XmlNode esObjectDatDocType = esObjectDataNode.SelectSingleNode("esDocType");
            esObjectDatDocType.InnerText = doctype; 

            //remove node esLocation
            XmlNode esLocation = esObjectDataNode.SelectSingleNode("esLocation");
            esObjectDataNode.RemoveChild(esLocation);

            //remove esExternalMetaNode under esMetaData
            XmlNode esMetaDataNode = rootElement.SelectSingleNode("esMetaData");
            XmlNode esExternalMetaNode = esMetaDataNode.SelectSingleNode("esExternalMetaNode");
            esExternalMetaNode.RemoveAll();

            //update name as file name and doctype as assembly  under esMetaData
            XmlNodeList esMetaDataProperties = esMetaDataNode.SelectNodes("Property");
            // The first pass rewrites the "name" and "doctype" values. The second pass removes
            // every other Property element. Names are matched case-insensitively, and both passes
            // use the same pre-read list.
            for (int i = 0; i < esMetaDataProperties.Count; i++)
            {
                XmlNode nd = esMetaDataProperties[i];
                // Every Property element must have Name and Value attributes, or a
                // NullReferenceException is thrown.
                string attstring = nd.Attributes["Name"].Value;
                if (string.Compare(attstring.ToLower(), "name") == 0)
                {
                    nd.Attributes["Value"].Value = propertyValue;
                }
                if (string.Compare(attstring.ToLower(), "doctype") == 0)
                {
                    nd.Attributes["Value"].Value = doctype;
                }
            }
            //remove property tag in esMetaData : other than name and doctype
            for (int i = 0; i < esMetaDataProperties.Count; i++)
            {
                XmlNode nd = esMetaDataProperties[i];
                string attstring = nd.Attributes["Name"].Value;
                if (string.Compare(attstring.ToLower(), "name") != 0 &&
                    string.Compare(attstring.ToLower(), "doctype") != 0)
                {
                   esMetaDataNode.RemoveChild(nd);
                }
            }
        }
        
        //Create ESComponentXML in ComponentInfo file
        private XmlNode CreateESComponentXMLNode(DRARINIX.MelveTor.EsDataObject EsDataObj, ref XmlDocument ComponentInfoDoc,
            string objectName, string objectFolderName,
            double[,] localTransformationmatrix, FileItemNode fileNode,string Persistentid)
        {
            XmlNode esComponentNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esComponent", "");

            XmlAttribute esName = ComponentInfoDoc.CreateAttribute("esName");
            esName.Value = objectName;

            XmlAttribute esDataLocation = ComponentInfoDoc.CreateAttribute("esDataLocation");
            esDataLocation.Value = objectFolderName;

            esComponentNode.Attributes.Append(esName);
            esComponentNode.Attributes.Append(esDataLocation);
            
            //Now create child nodes begin
            //componentId
            XmlNode esComponentID = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esComponentID", "");
            // Each call takes the next component ID from the assembly object, so IDs are unique
            // within one ComponentInfo.
            esComponentID.InnerText = EsDataObj.GetComponentNextID().ToString();
            esComponentNode.AppendChild(esComponentID);

            //add transformation matrix
            XmlNode esTransformation = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esTransformation", "");
            esTransformation.InnerText = ((DRARINIXTreeNode)fileNode).GetStringForTransMatrixArray(localTransformationmatrix);
            esComponentNode.AppendChild(esTransformation);

            XmlNode esBlank = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esBlank", "");
            esBlank.InnerText = "false";
            esComponentNode.AppendChild(esBlank);

            XmlNode esExclude = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esExclude", "");
            esExclude.InnerText = "false";
            esComponentNode.AppendChild(esExclude);

            XmlNode esMetaData = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esMetaData", "");
            XmlNode esExternalMetaNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "esExternalMetaNode", "");
            esMetaData.AppendChild(esExternalMetaNode);

            esComponentNode.AppendChild(esMetaData);

            //now add nativecadname
            XmlAttribute name = ComponentInfoDoc.CreateAttribute("Name");
            name.Value = "NativeCAD_Name";

            XmlAttribute value = ComponentInfoDoc.CreateAttribute("Value");
            value.Value = objectName;

            XmlAttribute valtype = ComponentInfoDoc.CreateAttribute("VALUE_TYPE");
            valtype.Value = DRARINIX.MelveTor.DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueTypeAsString(
			                                               UnifiedInterop.VALUE_TYPE.VALUE_TYPE_STRING);

            XmlNode esPropertyNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "Property", null);
            esPropertyNode.Attributes.Append(name);
            esPropertyNode.Attributes.Append(value);
            esPropertyNode.Attributes.Append(valtype);

            XmlNode esMetaDataInComponentInfo = esComponentNode.SelectSingleNode("esMetaData");
            if (esMetaDataInComponentInfo != null)
            {
                esMetaDataInComponentInfo.AppendChild(esPropertyNode);
                
            }

            //add persistent id
            name = ComponentInfoDoc.CreateAttribute("Name");
            // The persistent id is stored next to the native CAD name so the component can be
            // matched back to its source body. When none was found, an empty value is written.
            name.Value = "Persistantid_Primary";

            value = ComponentInfoDoc.CreateAttribute("Value");
            value.Value = Persistentid;

            valtype = ComponentInfoDoc.CreateAttribute("VALUE_TYPE");
            valtype.Value = DRARINIX.MelveTor.DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueTypeAsString(
			                                			   UnifiedInterop.VALUE_TYPE.VALUE_TYPE_STRING);

            esPropertyNode = ComponentInfoDoc.CreateNode(XmlNodeType.Element, "Property", null);
            esPropertyNode.Attributes.Append(name);
            esPropertyNode.Attributes.Append(value);
            esPropertyNode.Attributes.Append(valtype);

             esMetaDataInComponentInfo = esComponentNode.SelectSingleNode("esMetaData");
            if (esMetaDataInComponentInfo != null)
            {
                esMetaDataInComponentInfo.AppendChild(esPropertyNode);

            }

            EsDataObj.AddComponentNodeToComponentListNode(esComponentNode);
            return esComponentNode;
        }


        private void closeButton_Click(object sender, System.EventArgs e)
        {
            // The source file node is released before the feature is reset.
            m_SelectedFileItemNode = null;
            this.CADDocument.ResetFeature();
        }

        /// <summary>
        /// Ok button click here we create new xml (productinfo, componentinfo, detailinfoxml) files and with variant folder too
        /// here all selected files nodes copied from older file and create new object foldors, esdataobject, componentinfo and 
        /// new exchange obj.
        /// Once its all done we create new node from this and reset feature, refreshdisplay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Reset and clearing run after the new document is created, so the source selection is
            // gone once the assembly window opens.
            OpenAssemblyInNewDoc();
            this.CADDocument.ResetFeature();
            ((DocumentBase)CADDocument).RefreshDisplay();
            m_SelectedBodies.Clear();
            this.CADDocument.ClearSelectedEntities();
            this.CADDocument.ClearHighLightedEntities();
        }

        /// <summary>
        /// Signal from event hierarchy
        /// Whether the feature ui is docked in the parent
        /// </summary>
        /// <returns></returns>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// Signal from event hierarchy
        /// This base class function is called whenever tree loses focus
        /// </summary>
        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// Called by SMLib event hierachy when a node (Body)  has been selected 
        /// </summary>
        /// <param name="node">The Tree node which has been selected</param>
        public bool OnTreeNodeSelected(object sender, DRARINIX.EnSuiteUIUtility.ITreeItem node)
        {
            Pair selPair = new Pair();

            DRARINIXTreeNode treenode = null;
            if ((node as DRARINIXTreeNode).GetNodeType() == UnifiedInterop.NODETYPE.NODETYPE_PS_GEOM)
            {
                treenode = (node as DRARINIXTreeNode);
                EntityItemNode  psComp = (treenode as EntityItemNode);

                     selPair.First = psComp.GetOriginalBody();
                    selPair.Second = psComp;
                    AddToListView(selPair);
                
               
            }

            //If node is not null than give it to selected entity in citidoc.
            if (treenode != null)
            {
                // The whole node is handed to the document as selected, with -1 in place of an
                // entity id.
                this.CADDocument.AddSelectedEntity(new Pair(-1, node));
                return true;
            }

            ((DocumentBase)CADDocument).RefreshDisplay();
            return true;

        }


        /// <summary>
        /// Export All Solids CheckBox Event
        /// </summary>
        private void ExportAllSolidsChckBox_CheckedChanged(object sender, EventArgs e)
        {
            if ((this.ExportAllSolidsChckBox as WPFCheckBox).IsChecked == true)
            {
                // Checking "export all" switches to filter 4 in face mode and empties the list,
                // restoring the stored properties of the entities that were listed. Unchecking
                // switches to filter 8 in body mode.
                SetPickFilter(4);
                m_nSelectedEntity = SelectedEntity.Face;
                m_SelectedBodies.Clear();

                //Clear Selection and Highlighted
                ClearSelectAndHighlightEnty();

                RestoreListViewItems();
               
            }
            else
            {
                SetPickFilter(8);
                m_nSelectedEntity = SelectedEntity.Body;
            }

            EnableDisableOkButton();
        }


        #region Implement iCADFeature

      
        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                return new OnPickSelected(this.PickedEntity);
            }
        }

        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new OnPickValidate(this.PickedEntityValidate);
            }
        }
        /// <summary>
        /// Pick  Entity Validation Function
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs.Count == 0)
                return false;

            //BodyObject selected in trees.
            Pair pair = e.PsIDs[0] as Pair;

            AddToListView(pair);
            SelectAndHighlightdBodies(this.m_SelectedBodies);

            // Always returns false after adding the pick to the list and re-selecting every listed
            // body.
            return false;
        }
        
        /// <summary>
        /// Select the given body nodes in the document
        /// </summary>
        /// <param name="m_SelectedBodies"></param>
        private void SelectAndHighlightdBodies(List<EntityItemNode> m_SelectedBodies)
        {
            for (int i = 0; i < m_SelectedBodies.Count; i++)
            {
                CADDocument.AddSelectedEntity(new Pair(-1, m_SelectedBodies[i]));

            }
        }

        /// <summary>
        /// Add selected node to match input tree and add into list view
        /// </summary>
        /// <param name="pair">contains selected entity id</param>
        /// <returns></returns>
        private bool AddToListView(Pair pair)
        {
            //Donot care  for first check box selection
            if ((ExportAllSolidsChckBox as WPFCheckBox).IsChecked == true)
            {
                return false;
            }

            DRARINIXTreeNode clickedNode = (pair.Second as DRARINIXTreeNode);
            int SelctedEntyid = Convert.ToInt32(pair.First);

            string iUniqueId =  clickedNode.GetUniqueRef();

            //lets not comptue if node alreayd sleted
            bool retval = false;
            // The duplicate check matches either the tree node's unique reference or the picked
            // entity id. When both the id and the node match an existing row, nothing is added.
            // Single throws when no row, or more than one row, carries that entity id.
            if (itemCollection.Any(x => x.UniqueId == iUniqueId || x.UniqueId == SelctedEntyid.ToString()))
            {
                //if Data is already in the list.
                if ((itemCollection.Single(x => x.UniqueId == SelctedEntyid.ToString()).ListViewItm.Tag as PickedEntRestoreData).Node == (pair.Second as DRARINIXTreeNode))
                {
                    return false;
                }
            }

            ListViewItem item = new ListViewItem();
            ViewModel model = new ViewModel();

            if (clickedNode.GetNodeType() == UnifiedInterop.NODETYPE.NODETYPE_PS_GEOM)
            {
                EntityItemNode psBodyItem = (clickedNode as EntityItemNode);
                item = SetToFilterList(SelctedEntyid, psBodyItem, ref model);
                retval = true;

                // Bodies are added to m_SelectedBodies only when a row is added, so the list and
                // the internal set grow together.
                m_SelectedBodies.Add(psBodyItem);
               
            }

            if (retval == true)
            {
                model.ListViewItm = item;
                itemCollection.Add(model);
                EnableDisableOkButton();
            }

            return retval;
        }

        /// <summary>
        /// Decide to enable or disable Ok button
        /// </summary>
        private void EnableDisableOkButton()
        {
            //Enable the button when all solids are exported or at least two bodies are listed
            if ((ExportAllSolidsChckBox as WPFCheckBox).IsChecked == true || itemCollection.Count > 1)
            {
                this.okButton.IsEnabled = true;
            }
            else
            {
                this.okButton.IsEnabled = false;
            }

        }

        /// <summary>
        /// Convert Selected bodies to Multibodyproperties list
        /// and return to add to list view
        /// </summary>
        /// <param name="SelctedEntyid"> collected entity id</param>
        /// <param name="entityItemNode"> Selected entityitemnode</param>
        /// <param name="viewModel">converted entity to restore data pointer</param>
        /// <returns></returns>
        private ListViewItem SetToFilterList(int SelctedEntyid, 
            EntityItemNode entityItemNode,ref ViewModel viewModel)
        {
            ListViewItem item = new ListViewItem();

            //entity
            //psbody id
            if (PsUtility.GetEntityType(SelctedEntyid) == ENTITYTYPE.ENTITYTYPE_BODY)
            {
                // For entity id 327 the list shows "BODY<327>", and 327 also becomes the row's
                // UniqueId.
                viewModel.ItemName = "BODY<" + SelctedEntyid.ToString() + ">"; //name as Body<327>
                PickedEntRestoreData data = new PickedEntRestoreData(SelctedEntyid, entityItemNode);
                item.Tag = data;

                viewModel.UniqueId = SelctedEntyid.ToString();// unique id same as Body entry, to have unique record
            }
                
            
            return item;
        }

        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            ArrayList validated = new ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                // Entity
                Pair pair = (Pair)pickedents[i];

                DRARINIXTreeNode selectedTreeNode = pair.Second as DRARINIXTreeNode;
                //If node type is geometry nore than we will allow to select
                if (selectedTreeNode.GetNodeType() == UnifiedInterop.NODETYPE.NODETYPE_PS_GEOM)
                {
                    //For Features which clicked for face
                    if (m_nSelectedEntity == SelectedEntity.Face)
                    {
                        if (PsUtility.IsFace(Convert.ToInt32(pair.First)))
                        {
                            validated.Add(pickedents[i]);
                        }
                    }
                    else if (m_nSelectedEntity == SelectedEntity.Body)
                    {
                        //psbody id
                        EntityItemNode psCompItem = (selectedTreeNode as EntityItemNode);

                        int bodyid =1;
                        bodyid = Convert.ToInt32(pair.First);

                         // In body mode a pick passes only when its id is the node's original
                         // body. In face mode it passes only when the id is a face. Picks on nodes
                         // that are not geometry are always dropped.
                         if (psCompItem.GetOriginalBody() == bodyid)
                         {
                             validated.Add(pickedents[i]);
                         }
                    }
                }
            }
            // The ref list is refilled in place, so the caller sees only the validated picks.
            pickedents.Clear();
            pickedents.AddRange((ArrayList)validated.Clone());
        }
        #endregion
        /// <summary>
        /// Selection change empty the view selection and perform related geometry events
        /// </summary>
        private void BodyListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //unselect in the tree
            DRARINIX.LorlaLio.DRARINIXTree tr = this.CADDocument.GetTree();
            if (tr.SelectedNodes.Count > 0)
            {
                tr.SelectedNodes.Clear();
                tr.Override.ResetActiveNodeAppearance();
            }

            bool anyselented = false;
            // Selecting a row replaces the document selection with that row's entity. Deselecting
            // all rows clears any remaining document selection, and the display is redrawn only
            // when something changed.
            ViewModel selectedItem = (sender as ListView).SelectedItem as ViewModel;
            if (selectedItem != null)
            {
                //1) Clear all Highlight and selections
                this.CADDocument.ClearSelectedEntities();
                //2) Select and Highlight Node
                PickedEntRestoreData data = selectedItem.ListViewItm.Tag as PickedEntRestoreData;
                Pair pair = new Pair(data.EntityId, data.Node);

                CADDocument.AddSelectedEntity(pair);
                    
                anyselented = true;
                    
            }
            else
            {
                //Check
                List<Pair> ss= this.CADDocument.GetSelectedEntities();
                if (ss != null && ss.Count > 0)
                {
                    this.bodyListView.SelectedItems.Clear();
                    anyselented = true;
                    this.CADDocument.ClearSelectedEntities();
                }

            }
                       
           if (anyselented == true)
            {
                Document.RefreshDisplay();
            }

        }

        /// <summary>
        /// Note- Use to set focus on listview for removal of selected items from listview
        /// </summary>
        private void bodyListView_MouseEnter(object sender, EventArgs e)
        {
            // The list takes focus when the mouse enters so that the context menu's Remove actions
            // apply to it.
            this.bodyListView.Focus();
        }

        private void bodyListView_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clear selections and highlights
        /// </summary>
        private void ClearSelectAndHighlightEnty()
        {
            //Donot call ClearSelection() feature API, it clear subtoolbar options too
            bool anyselented = false;
            if (this.CADDocument.GetHighlightedList().Count > 0)
            {
                anyselented = true;
            }
            if (this.CADDocument.GetSelectedEntities() != null)
            {
                if (!anyselented && this.CADDocument.GetSelectedEntities().Count > 0)
                {
                    anyselented = true;
                }
            }
            this.CADDocument.ClearHighLightedEntities();
            this.CADDocument.ClearSelectedEntities();

            if (anyselented)
            {
                Document.RefreshDisplay();
            }
        }
        /// <summary>
        /// Cancel button
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            CADDocumentBase document = Document as CADDocumentBase;
            if (document != null)
                document.ResetFeature();
        } 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Create  Ui Interface for this feature
        /// </summary>
        private void InitializeComponent()
        {
            this.ExportAllSolidsChckBox = new LorlaLio.WPFCheckBox();
            this.bodyListView = new LorlaLio.WPFListView();
            this.cancelBtn = new LorlaLio.WPFButton();
            this.okButton = new LorlaLio.WPFButton();
            this.multibodyToAssemblyUC = new WPFUserControls.WPFMultibodyToAssemblyUC();
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ExportAllSolidsChckBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bodyListView).BeginInit();
            this.SuspendLayout();

            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.AutoSize = true;
            this.elementHost1.MinimumSize = new System.Drawing.Size(209, 0);
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.multibodyToAssemblyUC;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.AutoSize = true;

            // 
            // DRARINIXMultibodyToAssembly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXMultibodyToAssembly";
            this.AutoSize = true;

            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ClientArea.PerformLayout();
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();

            ExportAllSolidsChckBox = multibodyToAssemblyUC.ExportAllSolidsChckBox;
            this.ExportAllSolidsChckBox.Checked += new RoutedEventHandler(ExportAllSolidsChckBox_CheckedChanged);
            this.ExportAllSolidsChckBox.Unchecked += new RoutedEventHandler(ExportAllSolidsChckBox_CheckedChanged);
            
            bodyListView = multibodyToAssemblyUC.bodyListView;
            this.bodyListView.SelectionChanged += new SelectionChangedEventHandler(this.BodyListView_SelectionChanged);
            this.bodyListView.MouseEnter += new MouseEventHandler(this.bodyListView_MouseEnter);
            this.bodyListView.MouseLeave += new MouseEventHandler(this.bodyListView_MouseLeave);
            this.bodyListView.GotFocus += new RoutedEventHandler(BodyListView_GotFocus);
            
            cancelBtn = multibodyToAssemblyUC.cancelBtn;
            this.cancelBtn.Click += new RoutedEventHandler(this.cancelButton_Click);
            
            okButton = multibodyToAssemblyUC.okBtn;
            this.okButton.Click += new RoutedEventHandler(this.okButton_Click);
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
            helpButton.Location = new System.Drawing.Point(284, 0);
            Ok.Location = new System.Drawing.Point(507, 1);
            Cancel.Location = new System.Drawing.Point(522, 1);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Controls
        protected WPFButton okButton;
        protected WPFButton cancelBtn;
        private WPFListView bodyListView;
        private WPFCheckBox ExportAllSolidsChckBox;
        private System.ComponentModel.IContainer components;
        private WPFUserControls.WPFMultibodyToAssemblyUC multibodyToAssemblyUC;
        
        private System.Windows.Forms.Integration.ElementHost elementHost1;

        #endregion



        string IFeatureUI.GetFeatureType() { return base.GetFeatureType(); }

        void IFeatureUI.OkButtonClicked() { base.OkButtonClicked(); }

        void IFeatureUI.CancelButtonClicked() { base.CancelButtonClicked(); }

        void IFeatureUI.HelpButtonClicked() { base.HelpButtonClicked(); }

        bool IFeatureUI.IsTreeFeatureTool() { return base.IsTreeFeatureTool(); }

        int IFeatureUI.ValidateInput() { return base.ValidateInput(); }

        DRARINIX.EnSuiteUIUtility.IDocument IFeatureUI.Document { get => base.Document; set => base.Document = value; }

        string IFeatureUI.GetSubToolbar() { return base.GetSubToolbar(); }

        bool IFeatureUI.IsSubToolbarMultiSelect() { return base.IsSubToolbarMultiSelect(); }

        bool IFeatureUI.ShowSubToolbar() { return base.ShowSubToolbar(); }

        void IFeatureUI.SetSubOption(string subOption, bool checkedState) { base.SetSubOption(subOption, checkedState); }
    }
}
