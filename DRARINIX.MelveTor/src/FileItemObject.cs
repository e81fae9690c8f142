/*
 * Represents one file item in the project tree through a product-info XML document. The document
 * is either loaded from the embedded ProductInfo.xml resource or handed in by the caller.
 * InitProductInfoXMLMembers caches the esObjectData, esMetaData, esObjectBoundsnode and
 * esVariantList nodes, so it must run again whenever the document changes. Properties such as
 * unit, layer, visibility, color, size and material are read through GetPropertyData and written
 * through AddProperty as string values. Each object may own a folder "Objects\ObjectN" under the
 * document folder, which holds Preview.jpg and MfgInfo.xml. Design variants are kept as esVariant
 * elements and also in m_DesignVariants, keyed by their folder name.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml;
using System.Collections.Specialized;


using System.IO;
using DRARINIX;
using DRARINIX.EnSuiteUIUtility;
using System.Collections;
using System.Windows.Forms;

namespace DRARINIX.MelveTor
{
    public class FileItemObject : DRARINIXItemObjects, INodeDataObject
    {


        #region Private Members

        public string OBJECTNAME
        {
            get { return m_ObjectName; }
            set { m_ObjectName = value; }
        }

        string m_ObjectName;

        private string m_ObjectPath;
        private string m_ObjectFoldername;
        private XmlDocument m_productInfoXMLDoc;
        private XmlNode m_DocTypenode;
        private XmlNode m_Locationnode;
        private XmlNode m_timestampnode;

        private XmlNode m_esObjectDataNode;
        private XmlNode m_esObjectBoundsNode;
        private XmlNode m_esVariantListNode;

        /// <summary>
        /// Keys are variant folder names, taken from the esVariant Folder attribute. Entries are
        /// added only by AddVariant and CreateVariant.
        /// </summary>
        public Dictionary<String, DesignVariant> m_DesignVariants;
        #endregion Private Members

        #region Constructor

        public FileItemObject(string nodename, int ObjectIndexCount, string esDataObjFolderpath)
        {
            // A null nodename leaves the object uninitialized: no XML document, no cached nodes,
            // no folder and no variant dictionary.
            if (nodename != null)
            {
                this.OBJECTNAME = nodename;
                // The template has to be loaded before InitProductInfoXMLMembers, which reads
                // nodes from m_productInfoXMLDoc.
                LoadProductInfoXml();

                InitProductInfoXMLMembers();
                ISMODIFIED = false;

                CreateFolderForFileItemObject(ObjectIndexCount, esDataObjFolderpath);

                m_DesignVariants = new Dictionary<string, DesignVariant>();
            }
        }


        public FileItemObject(XmlDocument productInfoXmlDoc, string objectFolderPath, string objectFolderName, string ObjectName)
        {
            this.OBJECTNAME = ObjectName;
            // This constructor creates no folder and does not load the template. It uses the
            // caller's document and folder values as they are.
            m_ObjectPath = objectFolderPath;
            m_ObjectFoldername = objectFolderName;
            m_productInfoXMLDoc = productInfoXmlDoc;
            InitProductInfoXMLMembers();
            ISMODIFIED = false;
            m_DesignVariants = new Dictionary<string, DesignVariant>();
        }
        #endregion Constructor

        #region Private member functions

        private void LoadProductInfoXml()
        {
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            // Finds the full manifest name of the embedded ProductInfo.xml, so every new object
            // starts from a fresh copy of that template.
            string resName = GeneralUtility.GetManifestResourceName(thisExe, "ProductInfo.xml");
            System.IO.Stream file = thisExe.GetManifestResourceStream(resName);
            m_productInfoXMLDoc = new System.Xml.XmlDocument();
            m_productInfoXMLDoc.Load(file);
        }

        private void InitProductInfoXMLMembers()
        {
            // Each cached node is null if the document lacks that child element, and later writes
            // that go through these nodes depend on them being present.
            XmlElement rootelement = m_productInfoXMLDoc.DocumentElement;
            m_esObjectDataNode = rootelement.SelectSingleNode("esObjectData");
            m_esMetadataNode = rootelement.SelectSingleNode("esMetaData");
            m_esObjectBoundsNode = rootelement.SelectSingleNode("esObjectBoundsnode");
            m_esVariantListNode = rootelement.SelectSingleNode("esVariantList");
        }


        /// <summary>
        /// value comes in as a bare material name. The document type comes from the file-name
        /// property.
        /// </summary>
        public void GetMaterialAttributeName(ref string value)
        {
            // Get the doctype to figure out the material template
            FILEINFO fileInfo = new FILEINFO();
            StringCollection strcoll = null;
            UnifiedInterop.VALUE_TYPE vtype = UnifiedInterop.VALUE_TYPE.VAL_STRING;
            GetPropertyData(UnifiedInterop.PROPERTY.PROP_FILE_NAME, ref strcoll, ref vtype);
            if (strcoll != null && strcoll.Count > 0)
            {
                FileDialogs.GetDoctypeFiletypeAndExtensions(strcoll[0], fileInfo);
            }

            // Get the material template
            if ( fileInfo.eFileType != null)
            {
                Hashtable materialAttr = CollectionsUtil.CreateCaseInsensitiveHashtable();
                List<string> templatePaths = MaterialsUtility.GetMaterialTemplates(fileInfo.eFileType);
                bool foundAttr = false;
                // The first template whose material table contains value wins, and value is
                // rewritten as "UPPERCASED TEMPLATE PATH//mapped entry//original name". For
                // example, template "c:\m\steel.xml" with "A36" mapped to "Steel" gives
                // "C:\M\STEEL.XML//Steel//A36". If no template contains value, it becomes "Not
                // Set".
                foreach (string templatePath in templatePaths)
                {
                    materialAttr = MaterialsUtility.ObtainMaterialTypes(templatePath);
                    if (materialAttr.Contains(value))
                    {
                        value = templatePath.ToUpper() + "//" + materialAttr[value].ToString() + "//" + value;
                        foundAttr = true;
                        break;
                    }
                }
                if (!foundAttr)
                    value = "Not Set";
            }
        }

        internal String GetPreviewImagePath()
        {
            string imagePath = m_ObjectPath + "\\Preview.jpg";

            if (File.Exists(imagePath))
                return imagePath;
            else
                return null;
        }

        internal bool SetPreviewImagePath(string sPreviewImagePath)
        {
            if (!File.Exists(sPreviewImagePath))
                return false;
            // Refuses to overwrite: an existing Preview.jpg, or a missing source, returns false
            // without touching any files.
            string imagePath = m_ObjectPath + "\\Preview.jpg";
            if (File.Exists(imagePath))
                return false;
            try
            {
                // The source image is moved, not copied, so it no longer exists at its old path
                // after a successful call.
                File.Move(sPreviewImagePath, imagePath);
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion Private member functions

        #region Public member functions

        public UnifiedInterop.NODETYPE GetNodeType()
        {
            return UnifiedInterop.NODETYPE.NODETYPE_TREE;
        }

        /// <summary>
        /// Creates a clone of the FileItemObject
        /// </summary>
        /// <returns>The cloned ItemObject</returns>
        public FileItemObject Clone()
        {
            // The clone is built from a fresh template with no folder, because the folder path is
            // null. Only metadata properties, the object name, the modified flag, the location and
            // the timestamp are copied across.
            FileItemObject clone = new FileItemObject(NODENAME, GetObjectNumber(), null);
            this.CopyMetaDataPropertiesTo(clone);
            clone.OBJECTNAME = OBJECTNAME;
            clone.ISMODIFIED = this.ISMODIFIED;

            if (m_Locationnode != null)
            {
                clone.CreateLocationNode(this.GetLocation());
            }
            
            if (m_timestampnode != null)
            {
                clone.SetTimeStamp(m_timestampnode.InnerXml);
            }

            
            return clone;
        }

        /// <summary>
        /// Gets the product info XmlDocument object.
        /// </summary>
        /// <returns>The product info XmlDocument</returns>
        public XmlDocument GetProductInfoXMLDoc()
        {
            return m_productInfoXMLDoc;
        }

        /// <summary>
        /// Creates the MaterialType property node under the metadata node for the object.
        /// </summary>
        /// <param name="appliedMaterial">The applied material template</param>

        public void SetMaterialProperty(string appliedMaterial)
        {
            if (appliedMaterial != null)
            {
                // Set the present property node value
                string propString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_APP_MATERIAL_TEMPLATE);
                AddProperty(false, propString, appliedMaterial, UnifiedInterop.VALUE_TYPE.VAL_STRING);
            }
        }

        /// <summary>
        /// Stores the applied material's density (in the units of its material template) as the
        /// object's Density property.
        /// </summary>
        public void SetMaterialDensity(string appliedMaterial, string density)
        {
            // appliedMaterial is only tested for null here. The density alone is stored.
            if (appliedMaterial != null && density != null)
                AddProperty(false, "Density", density, UnifiedInterop.VALUE_TYPE.TYPE_DENSITY);
        }

        /// <summary>
        /// The density stored with the applied material, or "0" when none is stored.
        /// </summary>
        public string GetMaterialDensity()
        {
            XmlNode densityNode = null;
            // Without a metadata node the lookup is skipped and "0" is returned.
            if (m_esMetadataNode != null)
                GetPropertyNode("Density", ref densityNode);
            if (densityNode != null && densityNode.Attributes[XMLUtil.ATTRIB_VALUE] != null)
                return densityNode.Attributes[XMLUtil.ATTRIB_VALUE].Value;
            return "0";
        }

        /// <summary>
        /// Gets the material Template as stored in the ProductInfo.
        /// </summary>
        /// <returns>The material template</returns>
        public string GetMaterialProperty()
        {
            string retVal = "Not Set";
            //Get the property string
            if (m_esMetadataNode != null)
            {
                XmlNode MaterialTypeNode = null;
                string propString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_APP_MATERIAL_TEMPLATE);
                // First check whether the Material property is present
                GetPropertyNode(propString , ref MaterialTypeNode);
                if (MaterialTypeNode == null)
                {
                    GetPropertyNode("MaterialType", ref MaterialTypeNode);
                }
            
                if (MaterialTypeNode != null)
                {
                    XmlAttributeCollection attrcoll = MaterialTypeNode.Attributes;
                    // Property nodes keep the name in attribute 0 and the value in attribute 1, as
                    // XMLUtil.GetProperty also assumes.
                    if (attrcoll != null && attrcoll.Count > 2)
                    {
                        if (attrcoll[1] != null)
                        {
                            string attrval = attrcoll[1].Value;
                            // A stored value without "//" is a bare material name, which is
                            // resolved into the combined template//entry//name form before it is
                            // returned. "Not Set" is returned as it is.
                            if (attrval != retVal && !attrval.Contains("//"))
                                GetMaterialAttributeName(ref attrval);
                            return attrval;
                        }
                        return retVal;
                    }
                }
            }
            return retVal;
        }

        public short IsFileMissing()
        {
            StringCollection strcoll = null;
            UnifiedInterop.VALUE_TYPE vtype = UnifiedInterop.VALUE_TYPE.VAL_STRING;
            // The build-timestamp property also carries status markers. The exact text "Missing"
            // makes this return -1, and anything else returns 0.
            GetPropertyData(UnifiedInterop.PROPERTY.PROP_BUILD_TIMESTAMP, ref strcoll, ref vtype);
            if (strcoll != null && strcoll.Count > 0 && strcoll[0].Equals("Missing"))
            {
                return -1;
            }
            return 0;
        }

        public bool IsOtherCADFile()
        {
            StringCollection strcoll = null;
            UnifiedInterop.VALUE_TYPE vtype = UnifiedInterop.VALUE_TYPE.VAL_STRING;
            // Uses the same build-timestamp property as IsFileMissing. Here the marker "Multicad"
            // gives true.
            GetPropertyData(UnifiedInterop.PROPERTY.PROP_BUILD_TIMESTAMP, ref strcoll, ref vtype);
            if (strcoll != null && strcoll.Count > 0 && strcoll[0].Equals("Multicad") )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the units for the object
        /// </summary>
        /// <param name="unit">The units for the object as a string</param>
        public void SetUnit(string unit)
        {
            string propString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_FILE_UNIT);
            AddProperty(false, propString, unit, UnifiedInterop.VALUE_TYPE.VAL_STRING);
        }

        /// <summary>
        /// Sets the units for the object
        /// </summary>
        /// <param name="unit">The units for the object as a CCEUNITS</param>
        public void SetUnit(CCEUNITS unit)
        {
            // Converts the enum to its string form and stores it through the string overload,
            // which GetFileUnit reverses.
            string unitStr = DRARINIX.EnSuiteUIUtility.GeneralUtility.ConvertDRARINIXUnitToString(unit);
            this.SetUnit(unitStr);
        }

        /// <summary>
        /// Gets the units for the Object.
        /// </summary>
        /// <returns>The units as a CCEUNITS</returns>
        public CCEUNITS GetFileUnit()
        {
            string unit = GetUnit();
            return DRARINIX.EnSuiteUIUtility.GeneralUtility.ConvertStringToDRARINIXUnits(unit);
        }

        /// <summary>
        /// Gets the units for the Object.
        /// </summary>
        /// <returns>The units</returns>
        public string GetUnit()
        {
            string strResult = null;
            UnifiedInterop.VALUE_TYPE vtype = UnifiedInterop.VALUE_TYPE.VAL_STRING;
            StringCollection strcoll = null;
            // Returns null when the unit property is absent or empty.
            GetPropertyData(UnifiedInterop.PROPERTY.PROP_FILE_UNIT, ref strcoll, ref vtype);
            if (strcoll != null && strcoll.Count > 0)
            {
                strResult = strcoll[0];
            }

            return strResult;
        }

        /// <summary>
        /// Gets the layer value of the Object.
        /// </summary>
        /// <returns></returns>
        public string GetLayer()
        {
            string strResult = null;
            UnifiedInterop.VALUE_TYPE vtype = UnifiedInterop.VALUE_TYPE.VAL_STRING;
            StringCollection strcoll = null;
            GetPropertyData(UnifiedInterop.PROPERTY.PROP_OBJ_RENDERING_LAYER, ref strcoll, ref vtype);
            if (strcoll != null && strcoll.Count > 0)
            {
                strResult = strcoll[0];
            }

            return strResult;
        }

        public void SetLayer(string layer)
        {
            string propString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_OBJ_RENDERING_LAYER);
            AddProperty(false, propString, layer, UnifiedInterop.VALUE_TYPE.VAL_STRING);
        }

        /// <summary>
        /// Gets whether the file is visible or not.
        /// </summary>
        /// <returns>True if file is visible</returns>
        public bool IsVisible()
        {
            StringCollection strcoll = null;
            UnifiedInterop.VALUE_TYPE vtype = UnifiedInterop.VALUE_TYPE.VAL_STRING;
            GetPropertyData(UnifiedInterop.PROPERTY.PROP_FILE_APP_DEF_VISIBILITY, ref strcoll, ref vtype);
            // Only the exact text "Hidden" counts as hidden. A missing property, or any other
            // value, means visible.
            if (strcoll != null && strcoll.Count > 0 && strcoll[0].Equals("Hidden"))
            {
                return false;
            }
            return true;
        }

        public void SetVisible(bool visiblity)
        {
            string propVal=null;
            if (visiblity)
                propVal = "Visible";
            else
                propVal = "Hidden";

            string propString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_FILE_APP_DEF_VISIBILITY);
            AddProperty(false, propString, propVal, UnifiedInterop.VALUE_TYPE.VAL_STRING);
        }

        public void SetColor(UnifiedInterop.DRARINIXColor color)
        {
            string propString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_FILE_COLOR);
            // Written as "RGB(r,g,b)". For example, 255,0,128 gives "RGB(255,0,128)", the form
            // XMLUtil.GetDoublesForColorString parses.
            string strProp = "RGB(" + color.Red.ToString() + "," +
                                                         color.Green.ToString() + "," +
                                                         color.Blue.ToString() + ")";
            AddProperty(false, propString, strProp, UnifiedInterop.VALUE_TYPE.VAL_STRING);
        }

        public UnifiedInterop.DRARINIXColor GetColor()
        {
            return GetColorPropertyValue();
        }


        internal void SetIsAssembly(bool isassembly)
        {
            // A new esDocType element replaces any existing one, so esObjectData keeps at most
            // one.
            m_DocTypenode = m_productInfoXMLDoc.CreateNode(XmlNodeType.Element, "esDocType", null);
            if (isassembly)
                m_DocTypenode.InnerText = "ASSEMBLY";
            else
                m_DocTypenode.InnerText = "PART";

            
            XmlNode oldNode = m_esObjectDataNode.SelectSingleNode("esDocType");
            if (oldNode != null)
                m_esObjectDataNode.ReplaceChild(m_DocTypenode, oldNode);
            else
                m_esObjectDataNode.AppendChild(m_DocTypenode);

        }

        /// <summary>
        /// m_DocTypenode is assigned only in SetIsAssembly, so this reports false until the type
        /// has been set through this instance.
        /// </summary>
        internal bool GetIsAssembly()
        {
            if (m_DocTypenode == null)
                return false;
            if (m_DocTypenode.InnerText.Equals("ASSEMBLY"))
                return true;
            else
                return false;
        }
        internal string GetDocType()
        {
            if (m_DocTypenode != null)
                return m_DocTypenode.InnerText;
            return null;
        }

        public void CreateLocationNode(string location)
        {
            // Only the first call creates esLocation and records the file size in bytes, and only
            // if the file exists at that moment. Later calls change the path text but leave the
            // size as it was.
            if (m_Locationnode == null)
            {
                m_Locationnode = m_productInfoXMLDoc.CreateNode(XmlNodeType.Element, "esLocation", null);
                    m_Locationnode.InnerText = location;
                    m_esObjectDataNode.AppendChild(m_Locationnode);
                        if (File.Exists(location))
                        {
                            FileInfo fInfo = new FileInfo(location);
                            long size = fInfo.Length;
                            string propString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_FILE_SIZE);
                            AddProperty(false, propString, size.ToString(), UnifiedInterop.VALUE_TYPE.VAL_STRING);
                        }
            }
            else
            {
                m_Locationnode.InnerText = location;
            }
        }

        public void SetLocation(string location)
        {
            // Always throws. The location is written only through CreateLocationNode.
            throw new Exception("Setting location is not allowed");
        }
        public string GetLocation()
        {
            string sResult = null;
            // The path starts at the document root, so the root element must be esObject. If no
            // esLocation element exists, the file-name property is used instead.
            XmlNode esLocation = m_productInfoXMLDoc.SelectSingleNode("esObject/esObjectData/esLocation");
            if (esLocation != null)
            {
                sResult = esLocation.InnerText;
            }
            else
            {
                UnifiedInterop.VALUE_TYPE vtype = UnifiedInterop.VALUE_TYPE.VAL_STRING;
                StringCollection strcoll = null;
                GetPropertyData(UnifiedInterop.PROPERTY.PROP_FILE_NAME, ref strcoll, ref vtype);
                if (strcoll != null && strcoll.Count > 0)
                {
                    sResult = strcoll[0];
                }
            }
            return sResult;
        }
        internal void SetTimeStamp(string timestamp)
        {
            // Only the first timestamp is stored. Later calls are ignored while the node exists.
            if (m_timestampnode == null)
            {
                m_timestampnode = m_productInfoXMLDoc.CreateNode(XmlNodeType.Element, "esTimeStamp", null);
                    m_timestampnode.InnerText = timestamp;
                    m_esObjectDataNode.AppendChild(m_timestampnode);
            }
        }
        internal void SetSize(string filesize)
        {
            string propString = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROP_FILE_SIZE);
            AddProperty(false, propString, filesize, UnifiedInterop.VALUE_TYPE.VAL_STRING);
        }

        public string GetName()
        {
            // Get the Element node for the Name Properety.
            return GetNodeNamePropertyValue();
        }

        public void SetName(string name)
        {
        }

        internal string GetASCIIName()
        {
            string fileName = NODENAME;
            // Any non-ASCII character takes more than one UTF-8 byte, which makes the byte count
            // exceed the character count. For example, "Pièce" has 5 characters and 6 bytes, so in
            // object folder Object3 it becomes "__RenameD_Object3".
            if (System.Text.Encoding.UTF8.GetBytes(NODENAME).Length != NODENAME.Length)
            {
                fileName = "__RenameD_";
                if (!string.IsNullOrEmpty(m_ObjectFoldername))
                {
                    fileName += m_ObjectFoldername;
                }
                else
                {
                    fileName += this.GetHashCode().ToString();
                }
            }
            return fileName;
        }
        #endregion Public Member Functions

        #region [Pure Virtual Member Functions] DRARINIXItemObjects

        public void DeleteNodeObjectData()
        {
            // After this call, the methods that read or write the XML document can no longer be
            // used on this object.
            m_productInfoXMLDoc = null;
            m_DocTypenode = null;
            m_Locationnode = null;
            m_timestampnode = null;
            m_esObjectDataNode = null;
            m_esObjectBoundsNode = null;
            m_esVariantListNode = null;
                    
            ClearData();
        }

        private void SaveManufacturingInfoFile(string ManufacturingInfoPath_in)
        {
            if (!string.IsNullOrEmpty(ManufacturingInfoPath_in))
            {
                if (File.Exists(ManufacturingInfoPath_in))
                {

                    string tgtFilePath = m_ObjectPath + "\\MfgInfo.xml";
                    // Overwrites any existing MfgInfo.xml. A missing or empty source path does
                    // nothing.
                    File.Copy(ManufacturingInfoPath_in, tgtFilePath, true);
                }
            }
        }

        internal void GetMfgInfo(out string Manufacturing_out)
        {
            // Returns the expected path whether or not the file exists.
            Manufacturing_out = m_ObjectPath + "\\MfgInfo.xml";
        }

        internal void SetMfgInfo(string ManufacturingInfoPath_in)
        {
            SaveManufacturingInfoFile(ManufacturingInfoPath_in);
        }

        /// <summary>
        /// Creates a folder for the Fileitem object from which all the fileitems will hang!! 
        /// This function is used during the Export/ exporting a coded document. 
        /// </summary>
        /// <param name="objectIndex">Object Index, used to name the folder</param>
        /// <param name="documentFolderPath">Document folder path, from which the relative path is computed</param>
        private void CreateFolderForFileItemObject(int objectIndex, string documentFolderPath)
        {
            if (documentFolderPath != null)
            {
                // Create the objects folder
                m_ObjectFoldername = "Object" + objectIndex.ToString();
                m_ObjectPath = documentFolderPath + "\\Objects\\" + m_ObjectFoldername;
                Directory.CreateDirectory(m_ObjectPath);
            }
        }
        #endregion

        #region Public member Functions

        public FileItemNode GetProcessedFileNode(string variantName)
        {
            FileItemNode processedNode = null;
            // Assumes every entry in TreeNodes is a FileItemNode. Returns the first processed node
            // whose variant name matches exactly, or null.
            for (int i = 0; i < TreeNodes.Count; i++)
            {
                FileItemNode node =  TreeNodes[i] as FileItemNode;
                if (string.Compare(node.Variant.GetVariantName(), variantName) == 0
                    && node.IsNodeProcessed)
                {
                    processedNode = node;
                    break;
                }
            }
            return processedNode;
        }


        public string GetObjectFolderPath()
        {
            return m_ObjectPath;
        }

        public string GetObjectFolderName()
        {
            return m_ObjectFoldername;
        }

        public int GetObjectNumber()
        {
            // The marker "\Objects\Object" is 15 characters long, so the substring is everything
            // after it. For "D:\Doc\Objects\Object12", i is 6 and Substring(21, 2) gives "12".
            // This relies on the naming used in CreateFolderForFileItemObject.
            int i = m_ObjectPath.LastIndexOf("\\Objects\\Object");
            string objNum = m_ObjectPath.Substring(i + 15, m_ObjectPath.Length - 1 - i-14);
            return Convert.ToInt32(objNum);
        }

        public void GetEsObjectData(ref XmlNode esObjectData)
        {
            esObjectData = m_productInfoXMLDoc.SelectSingleNode("esObject/esObjectData");
        }

        public void GetEsObjectThumbnail(ref XmlNode esThumbnail)
        {
            esThumbnail = m_productInfoXMLDoc.SelectSingleNode("esObject/esThumbnail");
        }

        public bool DeleteFolderAndContents()
        {
            // Returns true when the folder is gone, whether it was deleted here or was already
            // absent. Returns false when no path is set or the delete throws.
            if (m_ObjectPath != null)
            {
                if (Directory.Exists(m_ObjectPath))
                {
                    try
                    {
                        Directory.Delete(m_ObjectPath, true);
                    }
                    catch
                    {
                        return false;
                    }
                }                
                return true;
            }
            return false;
        }
        #endregion

        public void ReplaceProductInfoXmlData(XmlDocument newProductInfoXml)
        {
            m_productInfoXMLDoc = newProductInfoXml;
            // The cached nodes belong to the old document, so they are looked up again in the new
            // one.
            InitProductInfoXMLMembers();
        }
        /// <summary>
        /// Adds the specified variant to the variant name list present in the parent node
        /// </summary>
        /// <param name="variantName">Name of the variant</param>
        internal DesignVariant AddVariant(string variantName, string variantFolder)
        {
            
            XmlNode newVariant = m_productInfoXMLDoc.CreateElement("esVariant");
            
            XmlAttribute attrib = m_productInfoXMLDoc.CreateAttribute("Name");
            attrib.Value = variantName;
            
            XmlAttribute folderAttrib = m_productInfoXMLDoc.CreateAttribute("Folder");
            folderAttrib.Value =variantFolder;

            // Create default esMetaData and esExternalMetaNode nodes for the variant
            XmlNode newmetaTreeNode = m_productInfoXMLDoc.CreateNode(XmlNodeType.Element, "esMetaData", null);
            XmlNode newexternalmetaTreeNode = m_productInfoXMLDoc.CreateNode(XmlNodeType.Element, "esExternalMetaNode", null);
            newmetaTreeNode.AppendChild(newexternalmetaTreeNode);
            
            newVariant.Attributes.Append(attrib);
            newVariant.Attributes.Append(folderAttrib);
            newVariant.AppendChild(newmetaTreeNode);

            // An existing esVariant with the same Name is reused, and the element built above is
            // then discarded without being attached.
            XmlNode variantNode = GetVariantNodeFromVariantList(variantName);

            DesignVariant variant;
            if (variantNode == null)
            {
                m_esVariantListNode.AppendChild(newVariant);
                variant = new DesignVariant(newVariant);
            }
            else
            {
                variant = new DesignVariant(variantNode);
            }
            
            // Dictionary.Add throws if this folder is already registered.
            if (variantFolder != string.Empty)
            {
                m_DesignVariants.Add(variantFolder, variant);
            }
            
            return variant;
        }

        public DesignVariant GetVariant(string variantFolder)
        {
            // The indexer throws KeyNotFoundException for an unknown folder, so check
            // ContainsVariant first.
            return m_DesignVariants[variantFolder];   
        }

        internal DesignVariant GetVariantFromVariantName(string variantName)
        {
            XmlNode variantNode = GetVariantNodeFromVariantList(variantName);
            string variantFolder = string.Empty;
            DesignVariant variant=null;
            if (variantNode != null)
            {
                // The variant's Folder attribute links the XML entry to its dictionary key. If the
                // folder was never registered, the indexer below throws.
                variantFolder = variantNode.Attributes["Folder"].Value;
            }
            if(!string.IsNullOrEmpty(variantFolder))
                variant= m_DesignVariants[variantFolder];

            return variant;
        }

        /// <summary>
        /// To Find a variant node from the esVariantList node of the object
        /// </summary>
        /// <param name="variantName">The variant name to search for</param>
        /// <returns>the found variant node else null if not found</returns>
        private XmlNode GetVariantNodeFromVariantList(string variantName)
        {
            // Matches the esVariant child of esVariantList whose Name attribute equals
            // variantName.
            string strXpath = "esVariant[@Name='" + variantName + "']";
            return m_esVariantListNode.SelectSingleNode(strXpath);
        }

        internal void CreateVariant(string folderName)
        {
            string strXpath = "esVariant[@Folder='" + folderName + "']";
            // Registers a variant that already exists in the XML, found by its Folder attribute.
            // If no such element exists, nothing is added.
            XmlNode res = m_esVariantListNode.SelectSingleNode(strXpath);
            if (res != null)
            {
                DesignVariant variant = new DesignVariant(res);
                m_DesignVariants.Add(folderName, variant);
            }
        }

        internal bool ContainsVariant(string variantFolder)
        {
            if (m_DesignVariants.ContainsKey(variantFolder))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only visibility overrides are applied; each override target must be a DRARINIXTreeNode.
        /// </summary>
        public void ApplyOverrides(int index)
        {
            FileItemNode operandNode = TreeNodes[index] as FileItemNode;
            int count = operandNode.GetOverridesCount();
            
            UnifiedInterop.PROPERTY eProp;
            string value;
            UnifiedInterop.UNITS eUnit;
            UnifiedInterop.VALUE_TYPE eValueType;

            for (int i = 0; i < count; i++)
            {
                UnifiedInterop.ITreeNode pObject = null;
                operandNode.GetOverrideAt(i, ref pObject, out eProp, out value, out eUnit, out eValueType);
                // Only the visibility is overridden.
                if (eProp == UnifiedInterop.PROPERTY.PROP_FILE_APP_DEF_VISIBILITY)
                {
                    //apply visibility
                    bool visibility = false;
                    // Any value other than "Visible" hides the target node.
                    if(value == "Visible")
                        visibility = true;
                    DRARINIXTreeNode node = pObject as DRARINIXTreeNode;

                    node.OnInvokeShowOrHideMenuItem(visibility, false);
                }
            }
        }
    }
}
