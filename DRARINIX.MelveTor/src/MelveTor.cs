/*
 * Builds the model tree for a document stored as ES XML. It keeps a case-insensitive map from file
 * or variant names to shared data objects, and it hands out tree nodes through the IDataExchange
 * creation calls. ProcessStartUpObject or ProcessObjectFromSelectedVariant registers the root data
 * object and creates the root FileItemNode. ProcessObject then recurses through the components,
 * and ProcessEsData adds each ES data entry of an object, placing entries under folder nodes where
 * the XML names a folder. File nodes that share a lowercased name share one data object, and a
 * node whose matching twin is already processed becomes an instance of that twin. The xmlmanager
 * field supplies the document folder, the startup object and the EsDataObject registry, so it must
 * be set before any reading method runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using UnifiedInterop;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;
using DRARINIX.LorlaLio;
using DRARINIX.DraveTia;
namespace DRARINIX.MelveTor
{
    /// <summary>
    /// The class is exposed to COM under the given ProgId. ClassInterfaceType.None means COM
    /// clients get no generated class interface and reach the object only through the interfaces it
    /// implements, such as IDataExchange.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Class.MelveTor.1.0")]
    public class MelveTor : IDataExchange
    {
        #region ----- Members -----

        /// <summary>
        /// Maps a lowercased file or variant name to the shared DRARINIXItemObjects for it. Every
        /// helper below lowercases its key, so "Part.PRT" and "part.prt" find the same entry. The
        /// first object added for a name is the one kept.
        /// </summary>
        private Hashtable m_NameOriginalFileItemNodeMap;
        /// <summary>
        /// This is set only when the constructor gets a non-empty source name. File-node creation
        /// checks it before registering EsDataObjects. SetStartupObjectData, ReadAllObjects,
        /// ProcessStartUpObject and ProcessEsData use it without a check.
        /// </summary>
        public XMLManager xmlmanager;

        #endregion

        #region ----- Constructor -----

        /// <summary>
        /// An empty or null sourceName leaves xmlmanager null. New file objects then get no index
        /// count or folder path, and new EsDataObjects are not registered with any XML manager.
        /// </summary>
        public MelveTor(string sourceName)
        {
            m_NameOriginalFileItemNodeMap = new Hashtable();
            if(!string.IsNullOrEmpty(sourceName))
            {
                xmlmanager = new XMLManager(sourceName);
            }
        }

        /// <summary>
        /// Both fields are cleared first and then nulled. Afterwards the map helpers return false
        /// or null, and the xmlmanager-dependent methods can no longer be used on this instance.
        /// </summary>
        public void ClearData()
        {
            if(m_NameOriginalFileItemNodeMap != null)
                m_NameOriginalFileItemNodeMap.Clear();
            m_NameOriginalFileItemNodeMap = null;

            if(xmlmanager != null)
                xmlmanager.ClearData();
            xmlmanager = null;
        }
        
        
        #endregion

        #region IDataExchange Members

        /// <summary>
        /// Creates the node through the three-argument overload and then, when a parent is given,
        /// attaches it and registers it with the FileItemNode it belongs to. File nodes made here
        /// always get an empty variant name, because the inner overload passes string.Empty.
        /// </summary>
        public ITreeNode CreateNewNode(
            ITreeNode ParentNode, 
            NODETYPE NodeType, 
            string NodeName, 
            ref bool IsProcessed)
        {
            //Create a new node.
            ITreeNode newNode = CreateNewNode(NodeType, NodeName, ref IsProcessed);

            //Append the newly created node to the parent node.
            if(ParentNode == null)
                return newNode;

            // A null ParentNode has already returned above, so the attach step and the
            // registration switch below run only for nodes that get a parent.
            if(newNode != null)
                ParentNode.put_ChildItem(ref newNode);

            // SET PARENTFILENODE IN COMPONENT OBJECT AND AddCompToParentNode IN VARIANT OBJECT
            DRARINIXTreeNode n;
            // Node types not listed in this switch are attached but not registered. The
            // three-argument overload returns null for them anyway, so nothing is attached in that
            // case.
            switch(NodeType)
            {
                // The registration passes an empty variant name, which matches the empty variant
                // used when the node was created.
                case NODETYPE.FILEITEM: //IsProcessed will be true only in the case of CreateNewFileNode.
                    (newNode as FileItemNode).AddCompToParentNode(string.Empty);
                    break;

                case NODETYPE.ESDATA:
                case NODETYPE.PMI:
                case NODETYPE.TESSELLATEDDATA:
                case NODETYPE.CABCURVEDATA:
                case NODETYPE.REFPTDATA:
                case NODETYPE.POINTCLOUDDATA:
                case NODETYPE.ESGROUPDATA:
                case NODETYPE.FOLDERITEM:
                case NODETYPE.POINT:
                case NODETYPE.AXIS:
                case NODETYPE.PLANE:
                case NODETYPE.CSYS:
                    // n.Parent is read after put_ChildItem has run, so the cast below expects the
                    // node's parent to be a FileItemNode.
                    n = newNode as DRARINIXTreeNode;

                    // Folder nodes are registered with their name and the parent passed in by the
                    // caller. All other listed types are registered only by their node.
                    if(NodeType == NODETYPE.FOLDERITEM)
                    {
                        (n.Parent as FileItemNode).CreateAndAddFolderDataNode(n, NodeName, ParentNode);
                    }
                    else
                        (n.Parent as FileItemNode).CreateAndAddESDataNode(n);
                    break;
            }

            return newNode;
        }

        /// <summary>
        /// Decodes the UTF-8 bytes into a string with GeneralUtility and then defers to the string
        /// overload, so both entry points share the same attach and registration logic.
        /// </summary>
        public unsafe ITreeNode CreateNewNode(
            ITreeNode ParentNode, 
            NODETYPE NodeType, 
            sbyte* byteNodeName, 
            ref bool IsProcessed)
        {
            String ESdata_name = GeneralUtility.GetStringFromUTF8EncodedBytes(byteNodeName);

            //Create a new node.
            ITreeNode newNode = CreateNewNode(ParentNode, NodeType, ESdata_name, ref IsProcessed);

            return newNode;
        }

        /// <summary>
        /// Creates a detached node of the given type. IsProcessed is reset to false on entry and
        /// can become true only on the FILEITEM path.
        /// </summary>
        public ITreeNode CreateNewNode(
            NODETYPE NodeType, 
            string NodeName, 
            ref bool IsProcessed)
        {            
            IsProcessed = false;
            // NodeName must not be null. The lowercased name is used only for FILEITEM nodes,
            // because CreateOtherNodes receives just the type.
            string nodeName = NodeName.ToLower();
            DRARINIXTreeNode newNode = null;
            switch(NodeType)
            {
                case NODETYPE.FILEITEM:
                    // A file node created here always asks for the empty variant, so it can only
                    // match existing nodes whose variant name is empty.
                    newNode = this.CreateNewFileNode(nodeName, string.Empty, ref IsProcessed) as DRARINIXTreeNode;
                    break;

                // Every one of these types goes to CreateOtherNodes, which returns a fresh node
                // and data object pair. The NodeName argument is not passed on for these types.
                case NODETYPE.ESDATA:
                case NODETYPE.PMI:
                case NODETYPE.TESSELLATEDDATA:
                case NODETYPE.CABCURVEDATA:
                case NODETYPE.REFPTDATA:
                case NODETYPE.POINTCLOUDDATA:
                case NODETYPE.ESGROUPDATA:
                case NODETYPE.FOLDERITEM:
                case NODETYPE.POINT:
                case NODETYPE.AXIS:
                case NODETYPE.PLANE:
                case NODETYPE.CSYS:
                    //Create other nodes
                    newNode = this.CreateOtherNodes(NodeType);
                    break;
            }
            // Types outside both case groups, such as NODETYPE.ESDATUM, leave newNode null, so the
            // caller gets null back.
            return newNode as ITreeNode;
        }

        /// <summary>
        /// Both byte strings are decoded as UTF-8, and the call defers to the string overload that
        /// attaches the node to ParentNode.
        /// </summary>
        public unsafe ITreeNode CreateNewFileNode(
            ITreeNode ParentNode,
            sbyte* byteNodeName,
            sbyte* byteVariantName,
            ref bool IsProcessed)
        {            
            String ESdata_name = GeneralUtility.GetStringFromUTF8EncodedBytes(byteNodeName);
            String esVar = GeneralUtility.GetStringFromUTF8EncodedBytes(byteVariantName);
            //Create a new file node.
            ITreeNode newNode = CreateNewFileNode(ParentNode, ESdata_name, esVar, ref IsProcessed);

            return newNode;
        }

        /// <summary>
        /// The given VariantName is used both to find or create the node and to register it with
        /// its parent. This differs from the generic CreateNewNode, which always uses an empty
        /// variant.
        /// </summary>
        public ITreeNode CreateNewFileNode(ITreeNode ParentNode, string NodeName, string VariantName, ref bool IsProcessed)
        {            
            //Create a new node.
            ITreeNode newNode = CreateNewFileNode(NodeName, VariantName, ref IsProcessed);

            // With no parent the node is returned unattached, and AddCompToParentNode is skipped.
            if(ParentNode == null)
                return newNode;

            //Append the newly created node to the parent node.
            if(newNode != null)
                ParentNode.put_ChildItem(ref newNode);

            (newNode as FileItemNode).AddCompToParentNode(VariantName);

            return newNode;
        }

        /// <summary>
        /// Returns the file node for a name and variant pair along one of three paths. If the name
        /// is unknown, a new shared object, node, EsDataObject and variant are created. If the name
        /// is known and a processed node with the same variant exists, an instance of that node is
        /// created. If the name is known but no processed match exists, a fresh node joins the
        /// shared object and either reuses the matching EsDataObject or gets a new one. For
        /// example, ("Part.PRT", "A") on an empty map takes the first path, and a second
        /// ("part.prt", "A") call before processing reuses that EsDataObject.
        /// </summary>
        public ITreeNode CreateNewFileNode(string NodeName, string VariantName, ref bool IsProcessed)
        {
            //1) Search if already a node by that name exists
            IsProcessed = false;
            // The name is lowercased, but VariantName is compared exactly below, so variants "A"
            // and "a" are treated as different.
            string nodeName = NodeName.ToLower();
            DRARINIXTreeNode newNode = null;
            DRARINIXItemObjects sharedData = null;
            // The same node-type XML object supplies both the tree nodes and the shared data
            // objects for every path in this method.
            ExchangeNodeTypeXML exchangeNodeTypeXMLObj = ExchangeNodeTypeXML.GetNodeXMLObj();
            object[] exchangeObjParams = new Object[1];

            // A known name means other FileItemNodes already share one data object under this key.
            // Only their variants decide what happens next.
            if(ContainsDataObject(nodeName))
            {
                sharedData = GetDataObject(nodeName);
                bool found = false;
                EsDataObject esobj = null;
                FileItemNode ExistingFileItemNode = null;
                // The loop does not stop at a matching variant that is not yet processed; it keeps
                // looking for a processed one. It stops only when it finds a processed match.
                for(int index = 0; index < sharedData.TreeNodes.Count; index++)
                {
                    FileItemNode fileItem = (sharedData.TreeNodes[index]) as FileItemNode;

                    //2)If found, check if the node has been processed, and return the instance.
                    if(string.Compare(fileItem.Variant.GetVariantName(), VariantName) == 0)
                    {
                        // found records that some node with this variant exists, even if none of
                        // them is processed. That decides whether the EsDataObject is reused or
                        // created.
                        found = true;
                        // When several unprocessed nodes match, esobj ends up holding the object
                        // of the last one visited. All matching nodes are expected to share the
                        // same EsDataObject.
                        esobj = fileItem.GetEsDataObject();
                        //Set the processed node
                        if(fileItem.IsNodeProcessed)
                        {
                            // IsProcessed is returned to the caller through ref, so the caller can
                            // skip reading the object again for this node.
                            IsProcessed = true;
                            ExistingFileItemNode = fileItem;
                            break;
                        }
                    }
                }
                // On a processed hit, a new node is built from the existing node and turned into
                // an instance of it. It is not added to sharedData.TreeNodes here.
                if(IsProcessed)
                {
                    exchangeObjParams[0] = ExistingFileItemNode;
                    // The parameter array carries the existing node instead of a name on this
                    // path.
                    newNode = exchangeNodeTypeXMLObj.GetExchangeNodeItem(NODETYPE.FILEITEM, exchangeObjParams);
                    (newNode as FileItemNode).CreateInstance(ExistingFileItemNode, this);
                }
                else
                {
                    //3)Create a new node, add it to the list of nodes, and return the reference.
                    exchangeObjParams[0] = nodeName;
                    // On this path the item call receives the lowercased name as its only
                    // parameter.
                    newNode = exchangeNodeTypeXMLObj.GetExchangeNodeItem(NODETYPE.FILEITEM, exchangeObjParams);
                    // The node and the shared data object are linked both ways. OriginalDataObject
                    // points to the shared object, and the shared object's TreeNodes list gains
                    // the node, so later lookups in this method see it.
                    newNode.OriginalDataObject = sharedData;
                    sharedData.TreeNodes.Add(newNode as ITreeNodeInterface);
                    FileItemNode newFileItem = newNode as FileItemNode;
                    // No node with this variant exists yet, so a new EsDataObject is created and
                    // the variant is named after that object's variant folder.
                    if(!found)
                    {
                        newFileItem.CreateEsDataObject(true);
                        // The variant takes the caller's name together with the folder name of the
                        // EsDataObject just created, which ties the variant to that object.
                        newFileItem.AddVariant(VariantName, newFileItem.GetEsDataObject().GetVariantFolderName());
                        if(xmlmanager != null)
                        {
                            // Registering here keeps the XML manager's object list in step with
                            // every EsDataObject created for a new variant.
                            xmlmanager.AddESDataObject(newFileItem.GetEsDataObject());
                        }
                    }
                    else
                    {
                        // The matching variant already exists, so the new node shares its
                        // EsDataObject.
                        newFileItem.SetEsDataObject(esobj);
                        FileItemObject fdo = sharedData as FileItemObject;
                        // The variant is found on the shared FileItemObject by the EsDataObject's
                        // folder name and gains this node in its FileNodes list. This assumes
                        // sharedData is a FileItemObject.
                        DesignVariant createdVariant = fdo.GetVariant(esobj.GetVariantFolderName());
                        newFileItem.Variant = createdVariant;
                        createdVariant.FileNodes.Add(newFileItem);
                    }
                }
            }
            else
            {
                //4) Create a new node, create new DRARINIXItemObject and add it to the list and return the reference.
                exchangeObjParams[0] = nodeName;
                // This item call runs while exchangeObjParams still holds only the name. The array
                // is replaced afterwards with three entries for the data object call.
                newNode = exchangeNodeTypeXMLObj.GetExchangeNodeItem(NODETYPE.FILEITEM, exchangeObjParams);

                exchangeObjParams = null;
                exchangeObjParams = new Object[3];
                exchangeObjParams[0] = nodeName;
                if(xmlmanager != null)
                {
                    // The entries are an index count from the XML manager and the document folder.
                    // With no XML manager, entries 1 and 2 stay null.
                    exchangeObjParams[1] = xmlmanager.GetIncrementObjectIndexCount();
                    exchangeObjParams[2] = xmlmanager.GetDocumentFolderPath();
                }
                // The shared object is stored under the lowercased name before the node links to
                // it, so later calls for the same name take the known-name branch.
                sharedData = exchangeNodeTypeXMLObj.GetExchangeNodeObject(NODETYPE.FILEITEM, exchangeObjParams);
                AddDataObject(nodeName, sharedData);

                // This is the same two-way link and new EsDataObject plus variant setup as the
                // not-found case above, applied to the first node of a new name.
                newNode.OriginalDataObject = sharedData;
                sharedData.TreeNodes.Add(newNode as ITreeNodeInterface);
                FileItemNode newFileItem = newNode as FileItemNode;
                newFileItem.CreateEsDataObject(true);
                newFileItem.AddVariant(VariantName, newFileItem.GetEsDataObject().GetVariantFolderName());
                if(xmlmanager != null)
                {
                    xmlmanager.AddESDataObject(newFileItem.GetEsDataObject());
                }
            }

            // A name that is neither known nor created leaves no other path, so every call returns
            // a node from one of the three branches.
            exchangeObjParams = null;

            return newNode as ITreeNode;
        }

        /// <summary>
        /// This is like CreateNewFileNode, but nodes are matched by the identity of their
        /// EsDataObject instead of by variant name. If the name is not yet in the map, nothing is
        /// created and null is returned. For that reason, callers add the FileItemObject under the
        /// name before calling.
        /// </summary>
        public ITreeNode CreateNewFileNodeFromEsDataObject(string NodeName, EsDataObject esDataObj, ref bool IsProcessed)
        {
            //1) Search if already a node by that name exists
            IsProcessed = false;
            string nodeName = NodeName.ToLower();
            DRARINIXTreeNode newNode = null;
            DRARINIXItemObjects sharedData = null;
            ExchangeNodeTypeXML exchangeNodeTypeXMLObj = ExchangeNodeTypeXML.GetNodeXMLObj();
            object[] exchangeObjParams = new Object[1];

            // Every caller shown registers a FileItemObject under this name first, so this branch
            // is taken and the cast to FileItemObject holds.
            if(ContainsDataObject(nodeName))
            {
                sharedData = (FileItemObject)GetDataObject(nodeName);
                FileItemNode ExistingFileItemNode = null;
                for(int index = 0; index < sharedData.TreeNodes.Count; index++)
                {
                    // A match needs the very same EsDataObject instance, not an equal one. Two
                    // nodes created from the same registry object therefore match.
                    FileItemNode fileItem = (sharedData.TreeNodes[index]) as FileItemNode;

                    //2)If found, check if the node has been processed, and return the instance.
                    if(fileItem.GetEsDataObject() == esDataObj)
                    {
                        //Set the processed node
                        if(fileItem.IsNodeProcessed)
                        {
                            // Only a processed match ends the search. Unprocessed matches are
                            // skipped, and a new node is made for them below.
                            IsProcessed = true;
                            ExistingFileItemNode = fileItem;
                            break;
                        }
                    }
                }
                // The processed case mirrors CreateNewFileNode and makes an instance of the
                // existing node.
                if(IsProcessed)
                {
                    exchangeObjParams[0] = ExistingFileItemNode;
                    newNode = exchangeNodeTypeXMLObj.GetExchangeNodeItem(NODETYPE.FILEITEM, exchangeObjParams);
                    (newNode as FileItemNode).CreateInstance(ExistingFileItemNode, this);
                }
                else
                {
                    //3)Create a new node, add it to the list of nodes, and return the reference.
                    exchangeObjParams[0] = nodeName;
                    newNode = exchangeNodeTypeXMLObj.GetExchangeNodeItem(NODETYPE.FILEITEM, exchangeObjParams);
                    newNode.OriginalDataObject = sharedData;
                    sharedData.TreeNodes.Add(newNode as ITreeNodeInterface);
                    FileItemNode newFileItem = newNode as FileItemNode;
                    // This path gives the node its EsDataObject but no variant. Each caller sets
                    // Variant and adds the node to the variant's FileNodes when IsProcessed comes
                    // back false.
                    newFileItem.SetEsDataObject(esDataObj);
                }
            }

            exchangeObjParams = null;

            return newNode as ITreeNode;
        }

        
        #endregion

        #region Helper Methods

        /// <summary>
        /// Gets the list containing the list of data between file name and file object.
        /// </summary>
        /// <returns></returns>
        public Hashtable GetDataObjectMap()
        {
            // Hashtable.Clone makes a shallow copy. Callers can add or remove entries without
            // touching the map, but the data objects in it are the same instances.
            return m_NameOriginalFileItemNodeMap.Clone() as Hashtable;
        }
        /// <summary>
        /// Appends the given new object into the list of nodes.
        /// </summary>
        /// <param name="fileName">The names of the new node.</param>
        /// <param name="dataObject">The object to be appended into the data path.</param>
        /// <returns>True if the object is added successfully, false other wise.</returns>
        public bool AddDataObject(string fileName, DRARINIXItemObjects dataObject)
        {
            // The key is lowercased as in every other helper. An existing key is left untouched
            // and false is returned, so the first object registered for a name wins.
            string nodeName = fileName.ToLower();
            if (m_NameOriginalFileItemNodeMap != null)
            {         
                if (!m_NameOriginalFileItemNodeMap.Contains(nodeName))
                {
                    m_NameOriginalFileItemNodeMap.Add(nodeName, dataObject);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the node with the given node name from the list of objects.
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public bool RemoveDataObject(string NodeName)
        {
            // Removing only drops the name mapping. Nodes that still point to the object through
            // OriginalDataObject keep it.
            string nodeName = NodeName.ToLower();
            if(m_NameOriginalFileItemNodeMap != null)
            {
                if(m_NameOriginalFileItemNodeMap.Contains(nodeName))
                {
                    m_NameOriginalFileItemNodeMap.Remove(nodeName);                    
                    return true;
                }                
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified data object exist in the exchange or not.
        /// </summary>
        /// <param name="nodeName">Name of the node.</param>
        /// <returns></returns>
        public bool ContainsDataObject(string nodeName)
        {
            // Returns false after ClearData, because the map is null then.
            if (m_NameOriginalFileItemNodeMap != null)
            {
                string keyName = nodeName.ToLower();
                return m_NameOriginalFileItemNodeMap.Contains(keyName);
            }
            return false;
        }
        
        /// <summary>
        /// Gets the data stored in the specified node.
        /// </summary>
        /// <param name="nodeName">Name of the node.</param>
        /// <returns>The required data object.</returns>
        public DRARINIXItemObjects GetDataObject(string nodeName)
        {
            // Missing names and a cleared map both give null. Only the stored value is returned;
            // it is not copied.
            string keyName = nodeName.ToLower();
            if (m_NameOriginalFileItemNodeMap != null)
            {
                if(ContainsDataObject(keyName))
                {
                    return (DRARINIXItemObjects)m_NameOriginalFileItemNodeMap[keyName];
                }
            }
            return null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates a fresh node and data object for the type, with no parameters, and links them
        /// both ways. No name lookup or sharing takes place, unlike file nodes.
        /// </summary>
        private DRARINIXTreeNode CreateOtherNodes(NODETYPE nodeType)
        {
            DRARINIXTreeNode newNode = null;
            ExchangeNodeTypeXML exchangeNodeTypeXMLObj = ExchangeNodeTypeXML.GetNodeXMLObj();
            //Get/create the ITreeNode of required type
            newNode = exchangeNodeTypeXMLObj.GetExchangeNodeItem(nodeType, null);

            DRARINIXItemObjects originalDataObj = null;
            //Get the DRARINIXItemObject associated with the above ITreeNode type
            originalDataObj = exchangeNodeTypeXMLObj.GetExchangeNodeObject(nodeType, null);

            // The node's OriginalDataObject and the object's TreeNodes list point at each other.
            // Later code reads the data object through OriginalDataObject.
            newNode.OriginalDataObject = originalDataObj;
            originalDataObj.TreeNodes.Add(newNode as ITreeNodeInterface);

            return newNode;
        }

        /// <summary>
        /// Writes the startup folder and variant into the XML manager's startup document. The
        /// StartupObject element must already exist, because its InnerText is set without a null
        /// check.
        /// </summary>
        public void SetStartupObjectData(string StartupObjFolderName,string StartupVariant)
        {
            XmlDocument startupDocument = xmlmanager.GetStartupXmlDocument();
            XmlElement root = startupDocument.DocumentElement;

            XmlNode startupObjNode = root.SelectSingleNode("StartupObject");
            startupObjNode.InnerText = StartupObjFolderName;

            // StartupVariant may be missing, so it is created under the root with the value when
            // absent and overwritten when present.
            XmlNode startupVarNode = root.SelectSingleNode("StartupVariant");
            if(startupVarNode == null)
                GeneralUtility.CreateNode(startupDocument, root, "StartupVariant", StartupVariant);
            else
                startupVarNode.InnerText = StartupVariant;
        }

        /// <summary>
        /// Walks the document's Objects folder. Each object folder holds a ProductInfo.xml and one
        /// subfolder per variant, and every variant the XML manager does not yet know gets an
        /// EsDataObject that is registered and then read.
        /// </summary>
        public void ReadAllObjects()
        {
            // GetDirectories throws when the Objects folder does not exist, so the document folder
            // must contain it.
            DirectoryInfo objectFolder = new DirectoryInfo(xmlmanager.GetDocumentFolderPath() + "\\Objects");
            DirectoryInfo[] objDirs = objectFolder.GetDirectories();
            for(int objectIndex=0;objectIndex< objDirs.Length;objectIndex++)
            {
                XmlDocument productInfoXmlDoc = new XmlDocument();
                // Each object folder must hold a ProductInfo.xml, because Load throws on a missing
                // file. The document is shared by every variant of that object.
                productInfoXmlDoc.Load(objDirs[objectIndex].FullName + "\\ProductInfo.xml");

                DirectoryInfo[] obArr = objDirs[objectIndex].GetDirectories();
                int length = obArr.Length;
                for(int variantIndex = 0;variantIndex < length;variantIndex++)
                {
                    string variantFolderName = objDirs[objectIndex].Name + "\\" + obArr[variantIndex].Name;

                    EsDataObject ObjData = null;
                    // A variant already known to the XML manager is left as it is and not read
                    // again.
                    xmlmanager.GetEsObject(variantFolderName, ref ObjData);
                    if(ObjData == null)
                    {
                        //Create a new EsDataObject, and add it into the list of objects in the XMLManager class.
                        ObjData = new EsDataObject(productInfoXmlDoc, obArr[variantIndex].Name, xmlmanager.GetDocumentFolderPath() + "\\Objects\\" + variantFolderName, true);
                        // The object is marked as a variant and registered before ReadObject runs,
                        // so it is in the XML manager's list even while it is being read.
                        ObjData.IsAVariant = true;                        
                        //Append the newly created object into the Esobject xml file.
                        xmlmanager.AddESDataObject(ObjData);

                        //Read the contents now from the XML file in the new approach.
                        ObjData.ReadObject();
                    }
                }
            }    
        }

        /// <summary>
        /// Builds the tree for the startup object, keyed by the startup variant name. Errors from
        /// ProcessObject are swallowed here, so a partly built tree is still returned and its group
        /// nodes are still processed.
        /// </summary>
        public void ProcessStartUpObject(ref FileItemNode rootFileItemNode, CInteropMgr objInteropMgr, DRARINIXProgress progress)
        {
            bool IsProcessed = false;
            EsDataObject startupEsDataObj = null;
            string variantName = null;
            // Both out values come from the XML manager. variantName serves as the map key and the
            // node name for the root.
            xmlmanager.GetStartUpObject(ref startupEsDataObj, ref variantName);
            // Registering first guarantees that CreateNewFileNodeFromEsDataObject finds the name
            // and returns a node.
            if(!ContainsDataObject(variantName))
            {//Create a new DataObject and add it into the exchange for the required nodename/variant pair; 
                FileItemObject variantFileItemObj = new FileItemObject(startupEsDataObj.GetProductInfoXMLDocument(),
                                                    startupEsDataObj.GetFileItemObjectFolderPath(),
                                                    startupEsDataObj.GetFileItemObjectFolderName(),
                                                    variantName);
                AddDataObject(variantName, variantFileItemObj);
            }
            // When a processed node already holds this EsDataObject, the root becomes an instance
            // of it and already has a variant, so the block below is skipped.
            rootFileItemNode = CreateNewFileNodeFromEsDataObject(variantName, startupEsDataObj, ref IsProcessed) as FileItemNode;

            //Get the variant name and update the file item objects..
            if(!IsProcessed)
            {
                // The variant is named by the EsDataObject's variant folder. It is created on the
                // root's FileItemObject and the root is added to its file nodes.
                string varName = startupEsDataObj.GetVariantFolderName();
                FileItemObject fdRoot = rootFileItemNode.OriginalDataObject as FileItemObject;
                fdRoot.CreateVariant(varName);
                rootFileItemNode.Variant = fdRoot.GetVariant(varName);
                rootFileItemNode.Variant.FileNodes.Add(rootFileItemNode);
            }

            // Any exception from building the tree is discarded, including the Error 1006
            // exceptions thrown deeper in the recursion.
            try
            {
                ProcessObject(startupEsDataObj, rootFileItemNode, objInteropMgr, progress);
            }
            catch
            {
                //Errors while reading the object tree are ignored here.
            }
            // Group nodes are handled after the whole tree has been built, so each group is
            // visited with all of its siblings and subfolders in place.
            ProcessGroupNodeES3D(rootFileItemNode);
        }
        /// <summary>
        /// Fills parentNode from esdataobj. Each component becomes a child FileItemNode that is
        /// recursed into when it is new and not blanked, or when it is excluded. Afterwards the
        /// object's own ES data entries are always added through ProcessEsData, whether or not it
        /// is an assembly. Any failure in a recursive call or in ProcessEsData surfaces as "Error
        /// 1006".
        /// </summary>
        public void ProcessObject(EsDataObject esdataobj, FileItemNode parentNode, CInteropMgr objInteropMgr, DRARINIXProgress progress)
        {
            //If there are assembly components in the object we are reading, create FileItemNodes
            //for all components and call ProcessObject() for the reference component objects.
            int len = esdataobj.GetComponentCount();
            // A component count above zero marks the node as an assembly. With zero components,
            // SetDocTypeToNode decides from the esDocType entry instead.
            if(len > 0)
            {
                parentNode.IsAssembly = true;
                for(int iComp = 0;iComp < len;iComp++)
                {
                    // Get the component files and create Esdata objects for the corresponding ES3D objects.
                    EsDataObject esdataobj_comp = null;
                    //Get the component folder name and the new fileitem object name
                    string referencefolderName = esdataobj.GetComponentObjectFolderName(iComp);
                    // The component's file name serves as the map key for its shared
                    // FileItemObject, while the folder name finds its EsDataObject in the XML
                    // manager.
                    string newNodeName = esdataobj.GetComponentObjectFileName(iComp);

                    //Get the EsDataObject for the component found
                    xmlmanager.GetEsObject(referencefolderName, ref esdataobj_comp);

                    FileItemObject compFileItemObj;
                    // The FileItemObject is created from the component's own EsDataObject only the
                    // first time a name appears. Later components with the same file name share
                    // it.
                    if(!ContainsDataObject(newNodeName))
                    {//Create a new DataObject and add it into the exchange for the required nodename/variant pair;
                        compFileItemObj = new FileItemObject(esdataobj_comp.GetProductInfoXMLDocument(),
                                                    esdataobj_comp.GetFileItemObjectFolderPath(),
                                                    esdataobj_comp.GetFileItemObjectFolderName(),
                                                    newNodeName);
                        AddDataObject(newNodeName, compFileItemObj);
                    }

                    //Create the new ITreeNode for the component file
                    bool isProcessed = false;
                    // Components that share an EsDataObject with a processed node come back as
                    // instances with isProcessed true, so they are neither given a new variant nor
                    // recursed into.
                    ITreeNode compNode = CreateNewFileNodeFromEsDataObject(newNodeName, esdataobj_comp, ref isProcessed);
                    //Add it to the tree as Child Tree Node
                    parentNode.put_ChildItem(ref compNode);
                    //Add the transformation matrix of the component node onto the node.
                    FileItemNode compFileNode = compNode as FileItemNode;

                    // fo is the shared FileItemObject for this component's name, and it is used
                    // below to find or create the component's variant.
                    FileItemObject fo = compFileNode.OriginalDataObject as FileItemObject;
                    XmlNode currCompNode = null;
                    // The component's XML node is stored on the child before its transformation is
                    // read from that same node.
                    esdataobj.GetComponentNode(iComp, ref currCompNode);
                    compFileNode.SetComponentNode(currCompNode);
                    if(progress != null)
                        progress.CustomizeStatusMessage("Creating model tree", iComp + 1, len);

                    // The local transformation comes from the component XML node. Placement is per
                    // component node, not per shared object, so two uses of one part can sit in
                    // different places.
                    double[,] transformationmatrix = compFileNode.GetTransformationMatrixFromXmlNode(currCompNode); 

                    compFileNode.SetTransformation_local(transformationmatrix);

                    // Only new nodes need a variant and a recursive read. Variants are created on
                    // first use and reused, so two components of the same part and variant share
                    // one DesignVariant.
                    if(!isProcessed)
                    {
                        //Create and add Variant
                        string esVariantName = esdataobj_comp.GetVariantFolderName();
                        if(!fo.ContainsVariant(esVariantName))
                            fo.CreateVariant(esVariantName);

                        (compNode as FileItemNode).Variant = fo.GetVariant(esVariantName);
                        (compNode as FileItemNode).Variant.FileNodes.Add((compNode as FileItemNode));

                        //Call ProcessObject with the new data object.
                        if(compFileNode.ISBLANK == 0 || (compFileNode.ISBLANK !=0 && compFileNode.ExcludedState == true)) //Blanked Nodes are not considered
                        {
                            // The condition above reduces to ISBLANK == 0 or ExcludedState true.
                            // Blanked nodes that are not excluded are not recursed into; only
                            // their assembly flag is set.
                            try
                            {
                                ProcessObject(esdataobj_comp, compFileNode, objInteropMgr, progress);
                            }
                            catch
                            {
                                // The inner exception is dropped, so every failure below a
                                // component turns into the same message at each level of
                                // recursion.
                                throw new Exception("Error 1006: Error creating object tree");
                            }
                        }
                        else
                        {
                            // A blanked node that is not read still gets IsAssembly from its
                            // esDocType, so the tree can show it correctly.
                            SetDocTypeToNode(esdataobj_comp, compFileNode);
                        }
                    }
                    //When the respective node is excluded, all es data is ignored
                    if(compFileNode.ExcludedState == true)
                    {
                        // Exclusion is applied after the component has been read, so the bounding
                        // box computed there covers the children just added.
                        ProcessForExcludeNodes(compFileNode);
                    }
                }
            }
            else
            {
                // With no components, the assembly flag comes from metadata, because the count
                // alone cannot show a quick-view assembly.
                SetDocTypeToNode(esdataobj, parentNode);
            }

            //Get the es data available for the object (only the root object)
            //add the da - first, pmi, and the es3d tags.
            try
            {
                // ES data is added after the components, so component nodes come before the
                // object's own data entries among the children.
                ProcessEsData(ref esdataobj, ref parentNode, objInteropMgr, progress);
            }
            catch
            {
                throw new Exception("Error 1006: Error creating object tree");
            }
        }

        /// <summary>
        /// Sets IsAssembly from the esDocType child of the node's variant metadata. For example,
        /// "ASSEMBLY" gives true, while "assembly", another value, a missing element or missing
        /// metadata all give false, because the comparison is case-sensitive.
        /// </summary>
        private void SetDocTypeToNode(EsDataObject esdataobj, FileItemNode parentNode)
        {
            //Set the IsAssembly property for quick view only nodes by checking 'esDocType'
            XmlNode VariantMetaDataNode = null;
            FileItemObject fio = parentNode.OriginalDataObject as FileItemObject;
            // The metadata comes from the node's shared FileItemObject, so the esdataobj argument
            // does not influence the result.
            fio.GetEsObjectData(ref VariantMetaDataNode);
            if(VariantMetaDataNode != null)
            {
                //Get the particular variant meta data node
                XmlNode esdtNode = VariantMetaDataNode.SelectSingleNode("esDocType");
                // The InnerText of an XmlNode is never null, so the test effectively needs the
                // element to exist and its text to equal "ASSEMBLY" exactly.
                if(esdtNode != null && esdtNode.InnerText != null && string.Compare(esdtNode.InnerText,
                                "ASSEMBLY", false) == 0) //Get the esDocType and check for Assembly - 0
                {
                    parentNode.IsAssembly = true;
                }
                else
                {
                    parentNode.IsAssembly = false;
                }
            }
            else
            {
                //If the objects is now available, the object is treated as part and this property is set to false.
                parentNode.IsAssembly = false;
            }
        }
        /// <summary>
        /// Applies exclusion to a node when its own FileItemNode is excluded, or for other node
        /// types when its parent is. The node then gets a freshly computed bounding box.
        /// </summary>
        private void ProcessForExcludeNodes(DRARINIXTreeNode selNode)
        {
            //Check to see if this object is excluded.
            bool excluded = false;
            // The type decides whose excluded state counts: a file item's own state, or otherwise
            // the parent's state read through a FileItemNode cast.
            NODETYPE t = selNode.GetNodeType();

            //Get the parent's excluded state (if the type is a FILEITEM)
            if(t == NODETYPE.FILEITEM)
            {
                excluded = (selNode as FileItemNode).ExcludedState;
            }
            else
            {
                excluded = (selNode.Parent as FileItemNode).ExcludedState;
            }

            //If yes, handle the parent node and return.
            if(excluded == true)
            {
                //Process Exclude of the selNode.
                (selNode as ITreeNodeInterface).ProcessExclude();

                //Set the bounding box of selNode appropriately.
                Box3D bb = null;
                // Only file and folder nodes compute a box from their contents. Every other type
                // gets a new, default Box3D.
                switch(t)
                {
                    case NODETYPE.FILEITEM:
                        bb = (selNode as FileItemNode).ComputeBoundingBox();
                        break;
                    case NODETYPE.FOLDERITEM:
                        bb = (selNode as FolderItemNode).ComputeBoundingBox();
                        break;
                    default:
                        bb = new Box3D();
                        break;
                }
                selNode.SetNodeBoundingBox(bb);
            }
        }

        /// <summary>
        /// Recursively visits file and folder children, depth first. Each ES group child calls
        /// AddGroupNodeChildItem, and children of any other type are left alone.
        /// </summary>
        private void ProcessGroupNodeES3D(DRARINIXTreeNode rootFileItemNode)
        {
            if(rootFileItemNode != null)
            {
                // Only direct children are listed here. Nested levels are reached through the
                // recursive call for file and folder nodes.
                for(int childIndex = 0; childIndex < rootFileItemNode.Nodes.Count; childIndex++)
                {
                    // The cast to DRARINIXTreeNode means every child in Nodes must be one of these
                    // nodes.
                    switch((rootFileItemNode.Nodes[childIndex] as DRARINIXTreeNode).GetNodeType())
                    {
                        case NODETYPE.FILEITEM:
                        case NODETYPE.FOLDERITEM:
                            ProcessGroupNodeES3D(rootFileItemNode.Nodes[childIndex] as DRARINIXTreeNode);
                            break;
                        case NODETYPE.ESGROUPDATA:
                            GroupItemNode groupNode = rootFileItemNode.Nodes[childIndex] as GroupItemNode;
                            groupNode.AddGroupNodeChildItem();
                            break;
                    }
                }
            }
        } 
        /// <summary>
        /// Creates one FolderItemNode per folder XML node of the object, keyed by its ID attribute,
        /// and gives each its folder XML. Nothing is attached to the tree here;
        /// AssignParentToFolderNodes and SetOrphanFolderNodesToTree do that later.
        /// </summary>
        private void CreateFolderNodes(ref EsDataObject esdataobj, ref Dictionary<string, FolderItemNode> folderItemNodeTable)
        {
            XmlNodeList folderXmlNodeList = null;
            // An object without folder data leaves the table empty, so ProcessEsData then creates
            // folders only from FolderName attributes.
            if(esdataobj.GetEsFolderData(ref folderXmlNodeList) == false)
                return;

            //Create folderItemNode and add it to the dictionary
            string id;
            bool isProcessed;
            FolderItemNode folderItemNode;
            foreach(XmlNode node in folderXmlNodeList) //Create each folder XmlNode
            {
                id = string.Empty;
                // A node without an ID attribute is keyed by the empty string, so only the first
                // such node gets a folder node.
                if(node.Attributes != null && node.Attributes["ID"] != null)
                    id = node.Attributes["ID"].Value;
                // Duplicate IDs keep the first node and its XML. Later nodes with the same ID are
                // skipped.
                if(folderItemNodeTable.ContainsKey(id) == false)//if FolderItemNode with particular ID is not available, create it.
                {
                    isProcessed = false;
                    // The ID is passed as the name, but CreateNewNode does not use the name for
                    // folder types, so the node's identity comes only from its dictionary key and
                    // the XML set below.
                    folderItemNode = CreateNewNode(NODETYPE.FOLDERITEM, id, ref isProcessed) as FolderItemNode;
                    (folderItemNode.OriginalDataObject as FolderItemObject).SetFolderDataNode(node);
                    folderItemNodeTable.Add(id, folderItemNode);
                }
            }
        }
        /// <summary>
        /// Places a folder node in the hierarchy. A folder with no folder ID, or with no parent
        /// folder ID, goes under the file node. Otherwise it goes under its parent folder, and the
        /// parent is placed in turn. For example, with F2 inside F1 and F1 at the top, a call for
        /// F2 puts F2 under F1 and then puts F1 under the file node.
        /// </summary>
        private void AssignParentToFolderNodes(ref FileItemNode parentNode, ref FolderItemNode currNode, ref Dictionary<string, FolderItemNode> folderItemNodeTable)
        {
            // A node that already has an OriginalParent is taken as placed, and the call stops.
            // This also ends the climb when it reaches a folder placed earlier.
            if(currNode.OriginalParent != null)
                return;

            //Search the folderItemNode to find if this has been categrized as, belonging to a particular node.//category
            string thisfolderId = currNode.GetFolderID();
            // Folders without an ID cannot belong to a category, so they sit directly under the
            // file node.
            if(string.IsNullOrEmpty(thisfolderId))
            {
                SetParentFileNodeToFolderNode(ref currNode, ref parentNode);
                return;
            }

            //Found. Now assign this node as child to the category node
            string currParentFolderID = currNode.GetParentFolderID();
            //if the curr node has no parent for the time being just return
            if(string.IsNullOrEmpty(currParentFolderID))//if this node is the category node, stop.
            {
                // A folder with no parent ID is a top-level category and is attached to the file
                // node, unless it already has a parent.
                SetParentFileNodeToFolderNode(ref currNode, ref parentNode);
                return;
            }
            // The parent folder ID must be a key in the table, because the dictionary indexer
            // throws KeyNotFoundException for a missing ID.
            FolderItemNode node = folderItemNodeTable[currParentFolderID];

            ITreeNode itn = currNode;
            // The child is attached before the parent is placed, so the whole chain is built from
            // the bottom up, one level per recursive call.
            node.put_ChildItem(ref itn);

            //Search the searchedFolderItemNode is also having a category, and recursively build the hierarchy.
            AssignParentToFolderNodes(ref parentNode, ref node, ref folderItemNodeTable);
        }
        /// <summary>
        /// After all entries are processed, any folder that still has no parent is placed through
        /// AssignParentToFolderNodes and hidden. Folders placed earlier keep their visibility.
        /// </summary>
        private void SetOrphanFolderNodesToTree(ref FileItemNode parentNode, ref Dictionary<string, FolderItemNode> folderItemNodeTable)
        {
            int len = folderItemNodeTable.Count;
            if(len < 1)
                return;
            //If this folderHasNoParent
            Dictionary<string, FolderItemNode>.Enumerator enumert = folderItemNodeTable.GetEnumerator();
            while(enumert.MoveNext())
            {
                FolderItemNode folderNode = enumert.Current.Value;
                // The dictionary is only read during this walk and no entries are added or
                // removed, so the enumerator stays valid.
                if(folderNode.Parent == null)
                {
                    AssignParentToFolderNodes(ref parentNode, ref folderNode, ref folderItemNodeTable); //recursively update parent, until no parent is found and push the folder to tree.
                    // This hides only folders that had no parent at this point, which includes
                    // folders that no ES data entry named.
                    folderNode.Visible = false; //By Default set it to Invisible
                }
            }
        }

        /// <summary>
        /// Attaches the folder under the file node only when it has no parent yet, so a folder
        /// already placed under a category is not moved.
        /// </summary>
        private void SetParentFileNodeToFolderNode(ref FolderItemNode fldrNode, ref FileItemNode parentNode)
        {
            if(fldrNode.Parent == null)
            {
                ITreeNode itn = fldrNode;
                parentNode.put_ChildItem(ref itn);
            }
        }  

        /// <summary>
        /// Adds one tree node for each ES data XML entry of the object. The node type, esId, PMI
        /// standard and folder are read from the entry's attributes. The node is attached under its
        /// folder, or under parentNode when it has none. Tessellation entries are loaded through
        /// objInteropMgr, and the nodes that appear are moved under the folder. Any folders left
        /// unplaced at the end are attached and hidden.
        /// </summary>
        private void ProcessEsData(ref EsDataObject esdataobj, ref FileItemNode parentNode, CInteropMgr objInteropMgr, DRARINIXProgress progress)
        {
            // Get the no of ESdata items in the root.
            int lenEsData = esdataobj.GetEsDataCount();

            // The table is local to one object, so folder IDs from different objects never
            // collide. It is filled before any entry so that FolderName attributes can find the
            // folders.
            Dictionary<string, FolderItemNode> folderItemNodeTable = new Dictionary<string, FolderItemNode>();
            //Create folderItemNode and add it to the dictionary with the ID of the FolderItemNode as the key.
            CreateFolderNodes(ref esdataobj, ref folderItemNodeTable);


            //Add the esdata files in the tree
            for(int iEsData = 0; iEsData < lenEsData; iEsData++)
            {
                string EsData_name = null;
                NODETYPE esNodeType = NODETYPE.ESDATA;
                DRARINIX_PMI_STANDARD pmiStandard = DRARINIX_PMI_STANDARD.NOTSET;
                int esObjectId = 0;
                FolderItemNode folderItemNode = null;
                ESDATATYPE es3dType = ESDATATYPE.Geometry;

                XmlNode node = null;
                // Every index below GetEsDataCount must yield an XML node, because node.Attributes
                // is read without a check.
                esdataobj.GetEsData(iEsData, ref node);

                EsData_name = esdataobj.GetEsDataName(node);

                XmlAttributeCollection xac = node.Attributes;
                // Attributes are applied in document order, and later ones overwrite esNodeType.
                // For example, subtype "Faceset" followed by esDataType "Geometry" gives ESDATA,
                // while the reverse order gives TESSELLATEDDATA.
                for(int i = 0; i < xac.Count; i++)
                {
                    XmlAttribute xa = xac[i];
                    // Attribute names and values are matched exactly. Unknown values leave the
                    // defaults in place: ESDATA, Geometry, NOTSET and esId 0.
                    switch(xa.Name)
                    {
                        case "esDataType":
                            string strDatatype = xa.Value;
                            switch(strDatatype)
                            {
                                case "Geometry":
                                    esNodeType = NODETYPE.ESDATA;
                                    break;
                                case "Datum":
                                    esNodeType = NODETYPE.ESDATUM;
                                    break;
                                case "Pmi":
                                    esNodeType = NODETYPE.PMI;
                                    es3dType = ESDATATYPE.Pmi;
                                    break;
                                case "PointCloud":
                                    esNodeType = NODETYPE.POINTCLOUDDATA;
                                    break;
                                case "ESGroup":
                                    esNodeType = NODETYPE.ESGROUPDATA;
                                    break;
                                case "ESDatum":
                                    es3dType = ESDATATYPE.ESDatum;
                                    break;
                            }
                            break;
                        case "esId":
                            // A value that is not an integer makes Convert.ToInt32 throw.
                            // ProcessObject turns that into "Error 1006".
                            esObjectId = System.Convert.ToInt32(xa.Value);
                            break;
                        case "esDataSubType":
                            string strEsDatasubytype = xa.Value;
                            switch(strEsDatasubytype)
                            {
                                case "Faceset":
                                    esNodeType = NODETYPE.TESSELLATEDDATA;
                                    break;
                                case "Lineset":
                                    esNodeType = NODETYPE.CABCURVEDATA;
                                    break;
                                case "Pointset":
                                    esNodeType = NODETYPE.REFPTDATA;
                                    break;
                                case "CSys":
                                    esNodeType = NODETYPE.CSYS;
                                    break;
                                case "Axis":
                                    esNodeType = NODETYPE.AXIS;
                                    break;
                                case "Points":
                                    // This keeps a point cloud when esDataType came first. If
                                    // "Points" appears before "PointCloud", the later esDataType
                                    // sets POINTCLOUDDATA anyway.
                                    if(esNodeType != NODETYPE.POINTCLOUDDATA)
                                        esNodeType = NODETYPE.POINT;
                                    break;
                                case "Planes":
                                    esNodeType = NODETYPE.PLANE;
                                    break;
                            }
                            break;
                        case "esDataStandardType":
                            string stdType = xa.Value;
                            switch(stdType)
                            {
                                case "DRARINIX_PMI_STANDARD_NOTSET":
                                    pmiStandard = DRARINIX_PMI_STANDARD.NOTSET;
                                    break;
                                case "DRARINIX_PMI_STANDARD_ISO":
                                    pmiStandard = DRARINIX_PMI_STANDARD.ISO;
                                    break;
                                case "DRARINIX_PMI_STANDARD_ANSI":
                                    pmiStandard = DRARINIX_PMI_STANDARD.ANSI;
                                    break;
                                case "DRARINIX_PMI_STANDARD_JIS":
                                    pmiStandard = DRARINIX_PMI_STANDARD.JIS;
                                    break;
                            }
                            break;
                        case "FolderName":
                            string folderName = xa.Value;
                            //Check for nullity in Folder name.
                            if(folderName != null && folderName != string.Empty)
                            {
                                //1) Get the folderID, if it has been processed, then get the node
                                if(folderItemNodeTable.ContainsKey(folderName) == true)
                                {
                                    // A folder already in the table, whether from
                                    // CreateFolderNodes or an earlier entry, is reused, so entries
                                    // with the same FolderName share one folder node.
                                    folderItemNode = folderItemNodeTable[folderName];
                                }
                                else //2)otherwise create a folderItemNode with this name
                                {
                                    bool isNodeProcessed = false;
                                    // A folder known only from a FolderName attribute gets that
                                    // name as its text and a table entry. It has no folder XML
                                    // set, so it is placed from whatever IDs it reports.
                                    folderItemNode = CreateNewNode(NODETYPE.FOLDERITEM, folderName, ref isNodeProcessed) as FolderItemNode;
                                    folderItemNode.Text = folderName;
                                    folderItemNodeTable.Add(folderName, folderItemNode);
                                }
                                //3) Add this FolderItem Node to its respective parent.
                                AssignParentToFolderNodes(ref parentNode, ref folderItemNode, ref folderItemNodeTable);
                            }
                            break;
                    }
                }

                bool IsProcessed = false;
                // Add the node to the treeview
                ITreeNode newNode = null;
                ITreeNode parentNum = null;
                // The node's parent is the folder when one was named, and otherwise the file node.
                if(folderItemNode != null)
                {
                    parentNum = folderItemNode;
                }
                else
                    parentNum = parentNode;

                // This is called for every entry with the parsed esId, which is 0 when the
                // attribute is missing, before any node for the entry is created.
                esdataobj.SetNextID(esObjectId);
                List<UltraTreeNode> extraNodes = null;
                //Check for entity Tag and create entity node accordingly
                switch(esNodeType) //If data is one of brep3ddata,ref2ddata,pmi,pointclouddata,esgroupdata or tesselatedData
                {      
                    case NODETYPE.ESDATA:
                        {
                            newNode = CreateNewNode(esNodeType, EsData_name, ref IsProcessed);                            
                            // The entry's XML is the data object's before its body is set: setting the body records its box there.
                            ((newNode as DRARINIXTreeNode).OriginalDataObject as DRARINIXDataObjects).SetEsDataXMLNode(node);
                            // The entity count comes from the entry's PS tag and is stored on the
                            // node as unsigned, so it must not be negative.
                            int n_entities = esdataobj.GetPSTag(node);
                            (newNode as IEntityItemNode).AddEntity((uint)n_entities); //Set entity count for this esdata xml item.
                        }
                        break;

                    case NODETYPE.PMI:
                        {
                            // The PMI standard is set on the node from the attribute. NOTSET is
                            // used when the attribute is missing or has an unknown value.
                            newNode = CreateNewNode(esNodeType, EsData_name, ref IsProcessed);
                            (newNode as PMIItemNode).SetEsStandardtype(pmiStandard);
                        }
                        break;
                    case NODETYPE.POINT:
                    case NODETYPE.AXIS:
                    case NODETYPE.PLANE:
                    case NODETYPE.CSYS:
                        {
                            //Below logic is used handle Upgrade scenario, where we have only geometries. 
                            //--------
                            if( es3dType == ESDATATYPE.Pmi)//This will happen only in the UPGRADE case..
                            {
                                // Old files store these datum entries as Pmi with polyline or
                                // coordinate data. They are rewritten into the detail-info form
                                // first, and esDataType is changed to "ESDatum", so the entry is
                                // not converted again.
                                XmlDocument detailinfoXmlDoc = esdataobj.GetDetailInfoXMLDocument();
                                ConvertOldReferenceEntitiesToNewStorage(node, esNodeType, detailinfoXmlDoc);
                                node.Attributes["esDataType"].Value = ESDATATYPE.ESDatum.ToString();
                            }
                            //-----
                            newNode = CreateNewNode(esNodeType, EsData_name, ref IsProcessed);
                        }                       
                        break;
                    case NODETYPE.POINTCLOUDDATA:
                        newNode = CreateNewNode(esNodeType, EsData_name, ref IsProcessed);
                        // Point cloud nodes read their data file at once. The path comes from the
                        // entry, and the call passes a scale of 1.0.
                        string sFileName = esdataobj.GetPointCloudFilePath(node);
                        (newNode as PointcloudItemNode).ReadPointCloudFile(sFileName, 1.0, null);
                        break;
                    case NODETYPE.ESGROUPDATA:
                        newNode = CreateNewNode(NODETYPE.ESGROUPDATA, EsData_name, ref IsProcessed);
                        break;
                    case NODETYPE.TESSELLATEDDATA:
                    case NODETYPE.CABCURVEDATA:
                        //Read tessellation and synchronize the appearance.
                        string tessFile = esdataobj.GetTessellationFile(node);
                        // Tessellation and line-set entries create no node here. newNode stays
                        // null, and any nodes Open adds under parentNode are handled in the else
                        // branch below.
                        objInteropMgr.SetQuickViewAndModelNumberInfo(true,-1);

                        IFileItemNode fileItemNode = parentNode;
                        List<string> existingKeys = null;
                        // The keys of parentNode's children are recorded before Open, so the nodes
                        // it adds can be told apart afterwards. This is needed only when a folder
                        // must receive them.
                        if(folderItemNode != null)
                        {
                            //Create a list to holds the set of keys in the folderNode
                            existingKeys = new List<string>();
                            foreach(UltraTreeNode curTrNode in parentNode.Nodes)
                            {
                                existingKeys.Add(curTrNode.Key);
                            }
                        }
                        // This object is passed as the data exchange and the file node by ref, so
                        // node creation during Open can reach back into this class.
                        objInteropMgr.Open(tessFile, -1, "JTReadEs.DLL", null, this, ref fileItemNode);

                        if(folderItemNode != null)
                        {
                            int count = parentNode.Nodes.Count;
                            extraNodes = new List<UltraTreeNode>(count);
                            foreach(UltraTreeNode curTrNode in parentNode.Nodes)
                            {
                                // For example, if the keys were {a, b} before Open and are {a, b,
                                // c} after, only c is collected to be moved.
                                if(existingKeys.Contains(curTrNode.Key) == false)
                                {
                                    extraNodes.Add(curTrNode);
                                }
                            }
                            existingKeys.Clear();
                        }
                        existingKeys = null;
                        break;
                }

                if(newNode != null)
                {
                    // The created node joins its folder or the file node, and then its data object
                    // gets this entry's XML, the ES3D major format version and an esId
                    // registration. Exclusion runs last, once the node has a parent to read the
                    // state from.
                    parentNum.put_ChildItem(ref newNode);
                    //Get access to drarinix node
                    DRARINIXTreeNode node_drarinixTN = newNode as DRARINIXTreeNode;
                    //Get access to data object
                    DRARINIXDataObjects setESNode_drarinixDO = node_drarinixTN.OriginalDataObject as DRARINIXDataObjects;
                    (setESNode_drarinixDO as IDataObject).SetEsDataXMLNode(node);
                    //Set ES3D version to the data object.
                    setESNode_drarinixDO.SetES3DMajorFormatVersion(xmlmanager.GetES3DMajorFormatVersion());
                    //Add the EsId of this data object.
                    esdataobj.AddToEsIdDatObjectsMap(esObjectId, setESNode_drarinixDO);
                    //Exclude the node..
                    ProcessForExcludeNodes(node_drarinixTN);
                    if(progress != null)
                        progress.CustomizeStatusMessage("Creating model tree", 1, 1);
                }
                else
                {
                    // A null newNode with a folder means a tessellation entry. Its new children
                    // are moved from the file node under the folder. Entry types that create no
                    // node, such as ESDATUM, change nothing.
                    if(folderItemNode != null)
                    {
                        if(extraNodes != null && extraNodes.Count > 0)
                        {
                            foreach(UltraTreeNode curTrNode in extraNodes)
                            {
                                // Each node is removed from the file node before being re-added
                                // under the folder, so it ends up in only one place.
                                parentNode.Nodes.Remove(curTrNode); //remove the node from its parent.
                                ITreeNode curChild = curTrNode as ITreeNode;

                                parentNum.put_ChildItem(ref curChild); //add the tesselation node to the folderItemNode.
                            }
                            extraNodes.Clear();
                        }
                    }
                }
                extraNodes = null;
            }

            // Orphan placement runs after every entry, so folders named only in the folder data
            // still appear in the tree, hidden.
            SetOrphanFolderNodesToTree(ref parentNode, ref folderItemNodeTable);

            // Called once per object, after all of its entries have been added.
            esdataobj.IncrementEsdataNextCount();

            folderItemNodeTable.Clear();
            folderItemNodeTable = null;
        }

        /// <summary>
        /// Converts one old datum entry into the new reference form. The new element is built in
        /// detailinfoDoc and replaces the old child of EsDataNode, so detailinfoDoc must be the
        /// document that owns EsDataNode, or ReplaceChild throws. This is called only for CSYS,
        /// AXIS, POINT and PLANE, which the switch covers.
        /// </summary>
        private void ConvertOldReferenceEntitiesToNewStorage(XmlNode EsDataNode, NODETYPE nodetype, XmlDocument detailinfoDoc)
        {
            XmlNode seconddatanode = null;
            XmlNode firstdatanode = null;
            switch(nodetype)
            {
                case NODETYPE.CSYS:
                    // The old coordinate system holds nine attributes on CoordSys, read by
                    // position. Indices 0–2 become Location, 3–5 NormalDirection and 6–8
                    // ReferenceDirection, copied as text.
                    firstdatanode = EsDataNode.SelectSingleNode("Co-OrdinateSystem");
                    XmlNode CSdataNode = firstdatanode.SelectSingleNode("CoordSys");
                    // Without a CoordSys child, the entry is left unchanged and not replaced.
                    if(CSdataNode == null)
                        return;

                    seconddatanode = detailinfoDoc.CreateNode(XmlNodeType.Element, "ReferenceCo-OrdinateSystem", null);
                    XmlNode LocationNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Location", null);
                    LocationNode.InnerText = CSdataNode.Attributes[0].Value + " " + CSdataNode.Attributes[1].Value + " " + CSdataNode.Attributes[2].Value;
                    seconddatanode.AppendChild(LocationNode);

                    XmlNode NormalDirectionNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "NormalDirection", null);
                    NormalDirectionNode.InnerText = CSdataNode.Attributes[3].Value + " " + CSdataNode.Attributes[4].Value + " " + CSdataNode.Attributes[5].Value;
                    seconddatanode.AppendChild(NormalDirectionNode);

                    XmlNode RefrenceDirectionNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "ReferenceDirection", null);
                    RefrenceDirectionNode.InnerText = CSdataNode.Attributes[6].Value + " " + CSdataNode.Attributes[7].Value + " " + CSdataNode.Attributes[8].Value;
                    seconddatanode.AppendChild(RefrenceDirectionNode);
                    break;
                case NODETYPE.AXIS:
                    firstdatanode = EsDataNode.SelectSingleNode("AttribReference");
                    XmlNode axisPolyLine = firstdatanode.SelectSingleNode("POLYLINEDATANODE/POLYLINES");
                    double[] axisCoord = new double[axisPolyLine.Attributes.Count];
                    for(int i = 0;i < axisPolyLine.Attributes.Count;i++)
                    {
                        axisCoord[i] = System.Convert.ToDouble(axisPolyLine.Attributes[i].Value);
                    }

                    seconddatanode = detailinfoDoc.CreateNode(XmlNodeType.Element, "ReferenceAxis", null);

                    EsPoint originPt = new EsPoint(axisCoord[0], axisCoord[1], axisCoord[2]);
                    EsPoint tempPt = new EsPoint(axisCoord[3], axisCoord[4], axisCoord[5]);
                    // The axis direction is the unit vector from the first polyline point to the
                    // second. For example, (0,0,0) to (0,0,5) gives Direction "0 0 1", and
                    // Location keeps the first point's original text.
                    EsVector unitvec = (tempPt - originPt).GetUnitVector();
                    axisCoord = null;
                    originPt = null;
                    tempPt = null;
                    LocationNode = null;
                    LocationNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Location", null);
                    LocationNode.InnerText = axisPolyLine.Attributes[0].Value + " " + axisPolyLine.Attributes[1].Value + " " + axisPolyLine.Attributes[2].Value;
                    seconddatanode.AppendChild(LocationNode);

                    XmlNode DirectionNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Direction", null);
                    DirectionNode.InnerText = unitvec.i + " " + unitvec.j + " " + unitvec.k;
                    seconddatanode.AppendChild(DirectionNode);
                    unitvec = null;
                    break;
                case NODETYPE.POINT:
                    {
                        firstdatanode = EsDataNode.SelectSingleNode("AttribReference");
                        XmlNode refPointPolyLine = firstdatanode.SelectSingleNode("POLYLINEDATANODE/POLYLINES");

                        seconddatanode = detailinfoDoc.CreateNode(XmlNodeType.Element, "ReferencePoint", null);

                        LocationNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Location", null);
                        // A reference point keeps only the first three polyline values as its
                        // Location. Any further values are dropped.
                        LocationNode.InnerText = refPointPolyLine.Attributes[0].Value + " " + refPointPolyLine.Attributes[1].Value + " " + refPointPolyLine.Attributes[2].Value;
                        seconddatanode.AppendChild(LocationNode);
                    }
                    break;
                case NODETYPE.PLANE:
                    {
                        firstdatanode = EsDataNode.SelectSingleNode("AttribReference");
                        XmlNode planePolyLine = firstdatanode.SelectSingleNode("POLYLINEDATANODE/POLYLINES");
                        double[] planeCoord = new double[planePolyLine.Attributes.Count];
                        for(int i = 0;i < planePolyLine.Attributes.Count;i++)
                        {
                            planeCoord[i] = System.Convert.ToDouble(planePolyLine.Attributes[i].Value);
                        }

                        double[] avgCoord = new double[3];
                        // The loop sums each x, y, z triple. For example, 24 attributes give iV =
                        // 0, 3, …, 21, which is eight triples, so the division by 8 below yields
                        // their average.
                        for(int iV = 0;iV < planePolyLine.Attributes.Count;iV = iV + 3)
                        {
                            avgCoord[0] = avgCoord[0] + planeCoord[iV];
                            avgCoord[1] = avgCoord[1] + planeCoord[iV + 1];
                            avgCoord[2] = avgCoord[2] + planeCoord[iV + 2];
                        }
                        // The location is the coordinate sum divided by 8 and is written with
                        // default double formatting.
                        EsPoint avgPoint = new EsPoint(avgCoord[0] / 8, avgCoord[1] / 8, avgCoord[2] / 8);

                        EsPoint p1 = new EsPoint(planeCoord[0], planeCoord[1], planeCoord[2]);
                        EsPoint p2 = new EsPoint(planeCoord[3], planeCoord[4], planeCoord[5]);
                        planeCoord = null;
                        avgCoord = null;
                        // ReferenceDirection is the unit vector from p2 to p1 (p1 − p2).
                        // NormalDirection is the unit vector of the EsVector product of the
                        // direction from p1 to the average point and that reference direction.
                        EsUnitVector val1 = (avgPoint - p1).GetUnitVector();
                        EsUnitVector val2 = (p1 - p2).GetUnitVector();
                        EsUnitVector val3 = ((EsVector)val1 * (EsVector)val2).GetUnitVector();

                        seconddatanode = detailinfoDoc.CreateNode(XmlNodeType.Element, "ReferencePlane", null);
                        LocationNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Location", null);
                        LocationNode.InnerText = avgPoint.X.ToString() + " " + avgPoint.Y.ToString() + " " + avgPoint.Z.ToString();
                        seconddatanode.AppendChild(LocationNode);

                        XmlNode NormalDirectionNode1 = detailinfoDoc.CreateNode(XmlNodeType.Element, "NormalDirection", null);
                        NormalDirectionNode1.InnerText = val3.i + " " + val3.j + " " + val3.k;
                        seconddatanode.AppendChild(NormalDirectionNode1);

                        XmlNode RefrenceDirectionNode1 = detailinfoDoc.CreateNode(XmlNodeType.Element, "ReferenceDirection", null);
                        RefrenceDirectionNode1.InnerText = val2.i + " " + val2.j + " " + val2.k;
                        seconddatanode.AppendChild(RefrenceDirectionNode1);
                        avgPoint = null;
                        p1 = null;
                        p2 = null;
                        val1 = null;
                        val2 = null;
                        val3 = null;
                    }
                    break;
            }
            // The new element takes the old child's place in the entry, so later readers find the
            // reference form where the old data was.
            EsDataNode.ReplaceChild(seconddatanode, firstdatanode);
        }

        /// <summary>
        /// Builds the tree for a chosen EsDataObject, keyed by startVar, in the same steps as
        /// ProcessStartUpObject. Unlike that method, a failure in ProcessObject is rethrown here
        /// with a fixed message, and group processing is then skipped.
        /// </summary>
        public void ProcessObjectFromSelectedVariant(ref FileItemNode rootFileItemNode, CInteropMgr objInteropMgr, DRARINIXProgress progress, EsDataObject selectedEsObj, string startVar)
        {
            bool IsProcessed = false;
            // Registering first makes sure CreateNewFileNodeFromEsDataObject finds startVar and
            // returns a node instead of null.
            if(!ContainsDataObject(startVar))
            {//Create a new DataObject and add it into the exchange for the required nodename/variant pair; 
                FileItemObject variantFileItemObj = new FileItemObject(selectedEsObj.GetProductInfoXMLDocument(),
                                                    selectedEsObj.GetFileItemObjectFolderPath(),
                                                    selectedEsObj.GetFileItemObjectFolderName(),
                                                    startVar);
                AddDataObject(startVar, variantFileItemObj);
            }
            rootFileItemNode = CreateNewFileNodeFromEsDataObject(startVar, selectedEsObj, ref IsProcessed) as FileItemNode;

            //Get the variant name and update the file item objects..
            if(!IsProcessed)
            {
                string varName = selectedEsObj.GetVariantFolderName();
                FileItemObject fdRoot = rootFileItemNode.OriginalDataObject as FileItemObject;
                fdRoot.CreateVariant(varName);
                rootFileItemNode.Variant = fdRoot.GetVariant(varName);
                rootFileItemNode.Variant.FileNodes.Add(rootFileItemNode);
            }

            try
            {
                // The tree is built from the selected object. Any exception from the recursion is
                // replaced by one with a generic message.
                ProcessObject(selectedEsObj, rootFileItemNode, objInteropMgr, progress);
            }
            catch
            {
                throw new Exception("ProcessObjectFromSelectedVariant failed.");
            }

            // This runs only when ProcessObject succeeded, and it visits the finished tree to fill
            // the group nodes.
            ProcessGroupNodeES3D(rootFileItemNode);
        }
        #endregion
    }
}
