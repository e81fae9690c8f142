/*
 * Wraps an XML element tree that stores the properties of one project item and gives typed read,
 * write, copy and remove operations over it. DRARINIXItemObjects works on a metadata element,
 * m_esMetadataNode: the property nodes selected directly under it are internal properties, and
 * those under its external holder child are external properties. Most lookups select the matching
 * node list and then scan it for the first node whose name attribute equals the requested name.
 * DRARINIXDataObjects adds the enclosing data element. CreateESDataNode builds the data, metadata,
 * external holder and bounding box elements in one pass, while SetEsDataXMLNode adopts an existing
 * data element. One of these two must run before any property access, because both classes read
 * the metadata field that they set.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace DRARINIX.MelveTor
{
    public partial class DRARINIXItemObjects
    {
        //Maintain references at a common place (the DRARINIXItemObject)
        public ArrayList TreeNodes; //Contains reference to the DRARINIXTreeNode objects which this node represents
        
        #region Object/tree data members and Properties

        #region IsModified support

        /// <summary>
        /// Only stored and returned through ISMODIFIED; nothing in this class sets it as a side
        /// effect of AddProperty or RemoveProperty.
        /// </summary>
        private bool m_IsModified = false;
 
        #endregion
        
        #endregion

        #region XMLMetaData and Cached values

        /// <summary>
        /// Shared root for every property operation in both classes. It is null until
        /// CreateESDataNode or SetEsDataXMLNode assigns it, and ClearData resets it to null.
        /// </summary>
        protected XmlNode m_esMetadataNode;

        #endregion

        #region Public accessors
        
        public string NODENAME
        {
            get
            {
                // Returns null when the item has no node-name property, since
                // GetNodeNamePropertyValue only fills the name from a non-empty collection.
                return GetNodeNamePropertyValue();
            }
        }

        protected string GetNodeNamePropertyValue()
        {
            // STRING is only the fallback; GetPropertyData overwrites it when the stored property
            // carries a value-type attribute.
            UnifiedInterop.VALUE_TYPE pVType = UnifiedInterop.VALUE_TYPE.STRING;
            StringCollection sc = null;
            GetPropertyData(UnifiedInterop.PROPERTY.PROP_NODE_NAME, ref sc, ref pVType);
            string nodeName = null;

            if (sc != null && sc.Count > 0) //won't contain multiple entries for nodename...but we will stay general here.
            {
                // Only the first value is used, so a multi-valued node-name property would still
                // yield a single name.
                nodeName = sc[0];
            }

            return nodeName;
        }

        public bool ISMODIFIED
        {
            get
            {
                return m_IsModified;
            }
            set
            {
                m_IsModified = value;
            }
        }
        
        #endregion
        
        protected UnifiedInterop.DRARINIXColor GetColorPropertyValue()
        {
            UnifiedInterop.DRARINIXColor color = new UnifiedInterop.DRARINIXColor();
            
            // All three channels start at -1, so a caller can tell "no colour stored" or "colour
            // string not parsed" apart from a real colour such as black (0, 0, 0).
            color.Red = -1;
            color.Green = -1;
            color.Blue = -1;

            StringCollection sc = null;
            UnifiedInterop.VALUE_TYPE pVType = UnifiedInterop.VALUE_TYPE.STRING;
            GetPropertyData(UnifiedInterop.PROPERTY.PROP_COLOR, ref sc, ref pVType);

            double[] rgb = null;

            if (sc != null && sc.Count > 0)
            {
                // The parsed array is read at indices 0, 1 and 2 below as red, green and blue, so
                // the colour string must produce at least three values.
                rgb = XMLUtil.GetDoublesForColorString(sc[0]);
            }
                
            if (rgb != null)
            {
                color.Red = rgb[0];
                color.Green = rgb[1];
                color.Blue = rgb[2];
            }

            return color;
        }

        public DRARINIXItemObjects()
        {
            // Starts empty. GetFolderName later reads index 0 as the tree node whose original
            // parent gives the folder.
            TreeNodes = new ArrayList();
        }

        private void CheckForSpecialChar(ref string originalName)
        {
            if (originalName == null)
            {
                return;
            }

            int strLength = originalName.Length;

            for (int iCount = 0; iCount < strLength; iCount++)
            {
                if (originalName[iCount] <= '\x0000' || originalName[iCount] > '\x007F')
                {
                    originalName.Insert(iCount, "_");
                }
            }
        }

        /// <summary>
        /// Virtual so that subclasses can release their own XML references after calling this base
        /// version. After it runs, TreeNodes is null rather than empty, so code that checks
        /// TreeNodes for null, such as GetFolderName, falls back to its empty result.
        /// </summary>
        protected virtual void ClearData()
        {
            //Dereference all the child references (metaData, reps, xmldoc,etc)
            m_esMetadataNode = null;

            if (TreeNodes != null)
            {
                TreeNodes.Clear();
            }

            TreeNodes = null;
        }

        public IPickDataObject GetEntityData(int DataTag)
        {
            return null;
        }

        public XmlNode GetMetaDataNode()
        {
            return m_esMetadataNode;
        }


        /// <summary>
        /// Returns true when at least one matching property node exists. Multi-valued properties
        /// (as PROPERTY_STR classifies the name) gather every match, while single-valued ones
        /// return only the first. Value_type is changed only when a matched node carries a
        /// value-type attribute, so the caller's initial value acts as the default.
        /// </summary>
        public bool GetPropertyData(UnifiedInterop.PROPERTY property, ref StringCollection Value, ref UnifiedInterop.VALUE_TYPE Value_type)
        {
            string propertyName = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(property);

            // The choice is made on the mapped property string rather than on the enum value, so
            // IsMultiValueProperty must recognise the same names that GetPropertyStr produces.
            bool bIsMultiValue = DRARINIXTreeNode.PROPERTY_STR.IsMultiValueProperty(propertyName);

            bool bRet = false;

            if (bIsMultiValue)
            {
                bRet = GetMultivaluePropertyData(propertyName, ref Value, ref Value_type);
            }
            else
            {
                bRet = GetSinglevaluePropertyData(propertyName, ref Value, ref Value_type);
            }

            return bRet;
        }

        /// <summary>
        /// Looks up only the first internal property node with this name. When nothing is found,
        /// Value keeps whatever the caller passed in and the method returns false.
        /// </summary>
        private bool GetSinglevaluePropertyData(string propertyName, ref StringCollection Value, ref UnifiedInterop.VALUE_TYPE Value_type)
        {
            XmlNode propertynode = null;
            GetPropertyNode(propertyName, ref propertynode);
            bool bRet = false;
            if (propertynode != null)
            {
                XmlAttributeCollection nameValueAttribs = propertynode.Attributes;
                Value = new StringCollection();
                // The value attribute is read without a null check, so every stored property node
                // is expected to carry one.
                Value.Add(nameValueAttribs[XMLUtil.ATTRIB_VALUE].Value);

                XmlAttribute vt_type = nameValueAttribs[XMLUtil.ATTRIB_VALUE_TYPE];
                if (vt_type != null)
                {
                    Value_type = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(vt_type.Value);
                }
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Selects every internal property element with this name through one XPath predicate, so
        /// all duplicates added by AddProperty for multi-valued names are returned in document
        /// order. For example, three nodes with values "a", "b", "c" give a collection of three
        /// strings. Value_type ends up as the type of the last node that has a type attribute.
        /// </summary>
        private bool GetMultivaluePropertyData(string propertyName, ref StringCollection Value, ref UnifiedInterop.VALUE_TYPE Value_type)
        {
            bool bRet = false;
            Value = new StringCollection();
            string selectString = "Property[@Name='" + propertyName + "']";
            XmlNodeList nodelist = m_esMetadataNode.SelectNodes(selectString);

            foreach (XmlNode node in nodelist)
            {
                Value.Add(node.Attributes[XMLUtil.ATTRIB_VALUE].Value);

                XmlAttribute vt_type = node.Attributes[XMLUtil.ATTRIB_VALUE_TYPE];
                if (vt_type != null)
                {
                    Value_type = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(vt_type.Value);
                }
            }

            if (Value.Count > 0)
            {
                bRet = true;
            }
            else
            {
                // An empty result is reported as a null collection, unlike the single-value path,
                // which leaves Value untouched.
                Value = null;
            }

            return bRet;
        }
        
        /// <summary>
        /// Counts external properties only. It returns -1 when there is no metadata node or no
        /// external holder, and 0 when the holder exists but is empty, so callers can tell "no
        /// holder" apart from "no properties".
        /// </summary>
        public int GetValuesCount()
        {
            if (m_esMetadataNode != null)
            {
                XmlNodeList extPropNodes = null;
                GetExternalPropertyNodes(ref extPropNodes);
                
                if (extPropNodes != null)
                {
                    return extPropNodes.Count; 
                }
            }
            return -1;
        }

        /// <summary>
        /// Reads the external property at a zero-based index, re-selecting the node list on each
        /// call. An index at or past the end gets a null node from XmlNodeList, so all three
        /// outputs keep their defaults of empty name, empty value and STRING type.
        /// </summary>
        public void GetValuesAt(int PropertyAt, out string PropertyNames_out, out string PropertyValue_out, out UnifiedInterop.VALUE_TYPE PropertyValuesType_out)
        {
            PropertyNames_out = String.Empty;
            PropertyValue_out = String.Empty;
            PropertyValuesType_out = UnifiedInterop.VALUE_TYPE.STRING;

            XmlNodeList extPropNodes = null;
            GetExternalPropertyNodes(ref extPropNodes);

            if (extPropNodes != null)
            {
                XmlNode propNode = extPropNodes[PropertyAt];

                if (propNode != null)
                {
                    XmlAttributeCollection propAttribs = propNode.Attributes;

                    if (propAttribs[XMLUtil.ATTRIB_NAME] != null)
                        PropertyNames_out = propAttribs[XMLUtil.ATTRIB_NAME].Value;

                    if (propAttribs[XMLUtil.ATTRIB_VALUE] != null)
                        PropertyValue_out = propAttribs[XMLUtil.ATTRIB_VALUE].Value;

                    if (propAttribs[XMLUtil.ATTRIB_VALUE_TYPE] != null)
                        PropertyValuesType_out = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(propAttribs[XMLUtil.ATTRIB_VALUE_TYPE].Value);
                }
            }
          
        }

        /// <summary>
        /// Finds internal properties only: the selection runs relative to the metadata node, and
        /// external properties are reached separately through GetExternalPropertyNodes. The out
        /// value is reset to null first, so a missing metadata node or a missing property both
        /// yield null.
        /// </summary>
        protected void GetPropertyNode(string propertyName, ref XmlNode propertynode)
        {
            propertynode = null;
            if (m_esMetadataNode != null)
            {
                XmlNodeList propNodeList = m_esMetadataNode.SelectNodes(XMLUtil.NODE_PROPERTY);
                propertynode = GetPropertyNodeFromPropertyList(propertyName, propNodeList);
            }
        }

        /// <summary>
        /// Sets NodeList to null when either the metadata node or its external holder element is
        /// absent. Callers treat null as "no external properties", distinct from an empty list.
        /// </summary>
        public void GetExternalPropertyNodes(ref XmlNodeList NodeList)
        {
            NodeList = null;

            if (m_esMetadataNode != null)
            {
                XmlNode extProps = m_esMetadataNode.SelectSingleNode(XMLUtil.NODE_EXTERNAL_META_HOLDER);

                if (extProps != null)
                {
                    NodeList = extProps.SelectNodes(XMLUtil.NODE_PROPERTY);
                }
            }
        }

        /// <summary>
        /// Hook called by AddProperty before an internal "Name" property is written; it does
        /// nothing in this class.
        /// </summary>
        protected virtual void UpdateNodeNameinXMLs(string sName)
        {
        }

        /// <summary>
        /// Builds a fresh property element with name, value and value-type attributes, then places
        /// it in the internal or external section. An external property with an existing name
        /// replaces the first match, and so does a single-valued internal property. A multi-valued
        /// internal property is appended, so repeated calls accumulate values that
        /// GetMultivaluePropertyData later returns together.
        /// </summary>
        public void AddProperty(bool isExternal, string propertyName, string propertyValue, UnifiedInterop.VALUE_TYPE Value_Type = UnifiedInterop.VALUE_TYPE.TYPE_STRING)
        {
            // Runs before the XML changes, so the subclass hook sees the new name while the old
            // Name node is still in place.
            if (propertyName == "Name" && !isExternal)
            {
                UpdateNodeNameinXMLs(propertyValue);
            }
            // New nodes come from the metadata node's own document, so they can be appended or
            // used as replacements there without importing.
            XmlDocument projDoc = m_esMetadataNode.OwnerDocument;

            XmlAttribute pName = projDoc.CreateAttribute(XMLUtil.ATTRIB_NAME);
            pName.Value = propertyName;

            XmlAttribute pValue = projDoc.CreateAttribute(XMLUtil.ATTRIB_VALUE);
            pValue.Value = propertyValue;

            XmlAttribute pValue_type = projDoc.CreateAttribute(XMLUtil.ATTRIB_VALUE_TYPE);
            pValue_type.Value = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueTypeAsString(Value_Type);

            XmlNode retNode = projDoc.CreateNode(XmlNodeType.Element, XMLUtil.NODE_PROPERTY, null);
            retNode.Attributes.Append(pName);
            retNode.Attributes.Append(pValue);
            retNode.Attributes.Append(pValue_type);

            XmlNode propertynode = null;
            if (isExternal)
            {
                // The external holder is expected to exist here. CreateESDataNode always adds one,
                // but an adopted data node may lack it.
                XmlNode extProps = m_esMetadataNode.SelectSingleNode(XMLUtil.NODE_EXTERNAL_META_HOLDER);

                GetExternalPropertyNode(propertyName, ref propertynode);

                if (propertynode == null)
                {
                    extProps.AppendChild(retNode);
                }
                else
                {
                    extProps.ReplaceChild(retNode, propertynode);
                }
            }
            else
            {
                GetPropertyNode(propertyName, ref propertynode);
                
                if (propertynode == null)
                {
                    m_esMetadataNode.AppendChild(retNode);
                }
                else //it already exists
                {
                    bool isMultiValueProp = DRARINIXTreeNode.PROPERTY_STR.IsMultiValueProperty(propertyName);

                    if (isMultiValueProp)
                    {
                        m_esMetadataNode.AppendChild(retNode);
                    }
                    else
                    {
                        // ReplaceChild swaps the first same-named node in place, so the property
                        // keeps its position among its siblings.
                        m_esMetadataNode.ReplaceChild(retNode,propertynode);
                    }
                }
            }
        }

        /// <summary>
        /// Copies by re-adding each property through the target's AddProperty, so the new nodes
        /// belong to the target's document and its replace-or-append rules apply. Existing
        /// single-valued target properties with the same names are overwritten, and multi-valued
        /// ones gain extra entries. Internal properties are copied before external ones.
        /// </summary>
        protected void CopyMetaDataPropertiesTo(DRARINIXItemObjects dataObject)
        {
            XmlNodeList nodeList = m_esMetadataNode.SelectNodes(XMLUtil.NODE_PROPERTY); //internal properties

            // Passing false keeps these nodes in the target's internal section; the external pass
            // below passes true.
            dataObject.FillProperties(false, nodeList); //FALSE for internal properties

            XmlNode extPropertiesNode = m_esMetadataNode.SelectSingleNode(XMLUtil.NODE_EXTERNAL_META_HOLDER); //external properties

            if (extPropertiesNode != null)
            {
               nodeList = extPropertiesNode.SelectNodes(XMLUtil.NODE_PROPERTY);

               dataObject.FillProperties(true, nodeList); //true for external properties
            }
        }

        private void FillProperties(bool isExternal, XmlNodeList properties)
        {
            foreach (XmlNode node in properties)
            {
                XmlAttributeCollection propAttribs = node.Attributes;

                // A property saved without a value-type attribute is copied as STRING instead of
                // being given a guessed type.
                if (propAttribs[XMLUtil.ATTRIB_VALUE_TYPE] != null)
                {
                    AddProperty(isExternal,
                                propAttribs[XMLUtil.ATTRIB_NAME].Value,
                                propAttribs[XMLUtil.ATTRIB_VALUE].Value,
                                DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(propAttribs[XMLUtil.ATTRIB_VALUE_TYPE].Value));
                }
                else
                {
                    AddProperty(isExternal,
                                propAttribs[XMLUtil.ATTRIB_NAME].Value,
                                propAttribs[XMLUtil.ATTRIB_VALUE].Value,
                                UnifiedInterop.VALUE_TYPE.STRING);
                }
            }
        }

        /// <summary>
        /// Combines the external node list with the first-match name scan. It yields null when the
        /// holder is missing or when no external property has that name.
        /// </summary>
        protected void GetExternalPropertyNode(string propertyName, ref XmlNode propertynode)
        {
            
            XmlNodeList extPropNodes = null;
            GetExternalPropertyNodes(ref extPropNodes);

            propertynode = (extPropNodes != null) ? GetPropertyNodeFromPropertyList(propertyName, extPropNodes) : null;
            
        }
                       
        /// <summary>
        /// Linear scan that stops at the first node whose name attribute equals propertyName, using
        /// an ordinal, case-sensitive comparison. Every node in the list must carry a name
        /// attribute, since it is read without a null check.
        /// </summary>
        private XmlNode GetPropertyNodeFromPropertyList(string propertyName, XmlNodeList propNodes)
        {
            XmlNode retPropertyNode = null;

            foreach (XmlNode node in propNodes)
            {
                string nodename = node.Attributes[XMLUtil.ATTRIB_NAME].Value;

                if (nodename == propertyName)
                {
                    retPropertyNode = node;
                    break;
                }
            }

            return retPropertyNode;
        }

        /// <summary>
        /// Removes only the first node that matches. Clearing every value of a multi-valued
        /// property takes repeated calls until the method returns false.
        /// </summary>
        public bool RemoveProperty(bool isExternal, string propertyName)
        {
            bool bRet = false;
            XmlNode propertynode = null;

            if (isExternal)
            {
                GetExternalPropertyNode(propertyName, ref propertynode);
                if (propertynode != null)
                {
                    XmlNode extProps = m_esMetadataNode.SelectSingleNode(XMLUtil.NODE_EXTERNAL_META_HOLDER);
                    extProps.RemoveChild(propertynode);
                    bRet = true;
                }
            }
            else
            {
                GetPropertyNode(propertyName, ref propertynode);
                if (propertynode != null)
                {
                    m_esMetadataNode.RemoveChild(propertynode);
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Leaves propNodeList unchanged when there is no metadata node, so callers pass null in
        /// and test for null afterwards.
        /// </summary>
        private void GetInternalProperyNodes(ref XmlNodeList propNodeList)
        {
            if (m_esMetadataNode != null)
            {
                propNodeList = m_esMetadataNode.SelectNodes(XMLUtil.NODE_PROPERTY);
            }
        }

        /// <summary>
        /// Returns 0 when there is no metadata node, whereas GetValuesCount returns -1 for the
        /// external case.
        /// </summary>
        internal int GetInternalPropertiesCount()
        {
            int nCount = 0;
            XmlNodeList propNodes = null;
            GetInternalProperyNodes(ref propNodes);

            if (propNodes != null)
            {
                nCount = propNodes.Count;
            }

            return nCount;
        }

        /// <summary>
        /// Internal counterpart of GetValuesAt, meant to be indexed from 0 to
        /// GetInternalPropertiesCount() - 1. Out-of-range indexes leave the default empty name,
        /// empty value and STRING type.
        /// </summary>
        internal void GetInternalPropertyAt(int PropertyAt, out string PropertyNames_out, out string PropertyValue_out, out UnifiedInterop.VALUE_TYPE PropertyValuesType_out)
        {
            PropertyNames_out = String.Empty;
            PropertyValue_out = String.Empty;
            PropertyValuesType_out = UnifiedInterop.VALUE_TYPE.STRING;
            XmlNodeList intPropNodes = null;

            GetInternalProperyNodes(ref intPropNodes);

            if (intPropNodes != null)
            {
                XmlNode propNode = intPropNodes[PropertyAt];

                if (propNode != null)
                {
                    XmlAttributeCollection propAttribs = propNode.Attributes;

                    if (propAttribs[XMLUtil.ATTRIB_NAME] != null)
                        PropertyNames_out = propAttribs[XMLUtil.ATTRIB_NAME].Value;

                    if (propAttribs[XMLUtil.ATTRIB_VALUE] != null)
                        PropertyValue_out = propAttribs[XMLUtil.ATTRIB_VALUE].Value;

                    if (propAttribs[XMLUtil.ATTRIB_VALUE_TYPE] != null)
                        PropertyValuesType_out = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(propAttribs[XMLUtil.ATTRIB_VALUE_TYPE].Value);
                }
            }
        }

    }

    /// <summary>
    /// Adds the enclosing data element, which holds the metadata subtree and a local bounding box,
    /// together with a format-version string.
    /// </summary>
    public class DRARINIXDataObjects : DRARINIXItemObjects
    {
        //these are the document holder object for the individual node
        protected XmlNode m_esDataNode;

        /// <summary>
        /// Defaults to the current major format version and can be replaced through
        /// SetES3DMajorFormatVersion, for example with a version read from stored data.
        /// </summary>
        private string m_ES3DFormatVersion;
        
        public DRARINIXDataObjects() : base()
        {
           m_ES3DFormatVersion = GeneralUtility.m_MajorFormatVersion.ToString();
        }

        /// <summary>
        /// Builds an unattached element tree and returns it for the caller to insert into
        /// detailinfoDoc. The order matters: m_esDataNode must be assigned before
        /// CreateLocalBoundingBoxNode, which takes the owner document from it and appends to it.
        /// The type and subtype attributes are created empty. The folder name is taken from
        /// TreeNodes at this moment, so tree nodes added later do not change it.
        /// </summary>
        public virtual XmlNode CreateESDataNode(XmlDocument detailinfoDoc, int nextvalue)
        {
            m_esDataNode = detailinfoDoc.CreateNode(XmlNodeType.Element, XMLUtil.NODE_D_DATA, null);

            XmlAttribute esIDAttrib = detailinfoDoc.CreateAttribute(XMLUtil.ATTRIB_ES_ID);
            // nextvalue becomes the id attribute as plain decimal text; for example 42 is stored
            // as "42", which GetEsId later returns unchanged.
            esIDAttrib.Value = nextvalue.ToString();
            m_esDataNode.Attributes.Append(esIDAttrib);

            XmlAttribute esDataTypeAttrib = detailinfoDoc.CreateAttribute(XMLUtil.ATTRIB_ES_D_TYPE);
            m_esDataNode.Attributes.Append(esDataTypeAttrib);

            XmlAttribute esDataSubTypeAttrib = detailinfoDoc.CreateAttribute(XMLUtil.ATTRIB_ES_D_SUBTYPE);
            m_esDataNode.Attributes.Append(esDataSubTypeAttrib);

            XmlAttribute esDataFolderNameAttrib = detailinfoDoc.CreateAttribute(XMLUtil.ATTRIB_ES_FOLDER_NAME);
            esDataFolderNameAttrib.Value = GetFolderName();
            m_esDataNode.Attributes.Append(esDataFolderNameAttrib);
            
            m_esMetadataNode = detailinfoDoc.CreateNode(XmlNodeType.Element, XMLUtil.NODE_METADATA, null);

            XmlNode extPropNode = detailinfoDoc.CreateNode(XmlNodeType.Element, XMLUtil.NODE_EXTERNAL_META_HOLDER, null);
            // The external holder is always created, empty, so external AddProperty calls on a
            // freshly built node find a parent to append to.
            m_esMetadataNode.AppendChild(extPropNode);

            m_esDataNode.AppendChild(m_esMetadataNode);

            CreateLocalBoundingBoxNode();

            return m_esDataNode;

        }

        public string GetFolderName()
        {
            // Uses only the first tree node. When there is no tree node, or its original parent is
            // not a FolderItemNode, the folder name is an empty string.
            if (TreeNodes != null && TreeNodes.Count > 0 && (TreeNodes[0] as DRARINIXTreeNode).OriginalParent is FolderItemNode)
            {
                FolderItemNode fNode = ((TreeNodes[0] as DRARINIXTreeNode).OriginalParent) as FolderItemNode;
                return fNode.GetFolderID();
            }
            return String.Empty;
        }
    
        public void GetEsDataXMLNode(ref XmlNode esdatanode)
        {
            esdatanode = m_esDataNode;
        }

        /// <summary>
        /// Returns "" when no data node is set or when the node has no id attribute.
        /// </summary>
        public string GetEsId()
        {
            string esid = "";
            if (m_esDataNode != null)
            {
                XmlAttributeCollection atrb = m_esDataNode.Attributes;

                if (atrb != null && atrb[XMLUtil.ATTRIB_ES_ID] != null)
                {
                    esid = atrb[XMLUtil.ATTRIB_ES_ID].Value;
                }

            }
            return esid;
        }

        /// <summary>
        /// Adopts an existing data element instead of building one. The metadata field becomes null
        /// when the element has no metadata child, and every later property call depends on that
        /// field.
        /// </summary>
        public virtual void SetEsDataXMLNode(XmlNode esdatanode)
        {
            m_esDataNode = esdatanode;
            m_esMetadataNode = m_esDataNode.SelectSingleNode(XMLUtil.NODE_METADATA);
        }


        public string GetES3DMajorFormatVersion()
        {
            return m_ES3DFormatVersion;
        }

        public void SetES3DMajorFormatVersion(string es3dVersion)
        {
            m_ES3DFormatVersion = es3dVersion; 
        }

        #region Base class overrides
        /// <summary>
        /// Calls the base version first so that the metadata node and tree-node list are released
        /// along with the data node.
        /// </summary>
        protected override void ClearData()
        {
            //Dereference all the child references (metaData, reps, xmldoc,etc)
            base.ClearData();
            m_esDataNode = null;
        }
        #endregion

        public bool Save(string FolderPath, ref int Id)
        {
            //We do not save NR data right now.

            return false;
        }

        /// <summary>
        /// Expects the box text to hold six space-separated numbers in the order xmin xmax ymin
        /// ymax zmin zmax. For example, "0 10 -5 5 0 2" gives x from 0 to 10, y from -5 to 5 and z
        /// from 0 to 2. A missing element gives an Initialize()'d box, while an element with empty
        /// text gives a default-constructed Box3D.
        /// </summary>
        public Box3D GetLocalBoundingBox()
        {
            Box3D bbox = new Box3D();
            XmlNode bbox_node = m_esDataNode.SelectSingleNode(XMLUtil.NODE_LOCAL_BOUNDING_BOX);

            if (bbox_node != null)
            {
               string bbox_str = bbox_node.InnerText;

               if (!String.IsNullOrEmpty(bbox_str))
               {
                   //parse the bounding box values
                   string strToParse = bbox_str;
                   // Splitting on single spaces matches the separator SetLocalBoundingBox writes.
                   // Fewer than six tokens would make the indexing below throw.
                   string[] strArry = strToParse.Split(' ');

                   bbox.xmin = Convert.ToDouble(strArry[0]);
                   bbox.xmax = Convert.ToDouble(strArry[1]);
                   bbox.ymin = Convert.ToDouble(strArry[2]);
                   bbox.ymax = Convert.ToDouble(strArry[3]);
                   bbox.zmin = Convert.ToDouble(strArry[4]);
                   bbox.zmax = Convert.ToDouble(strArry[5]);
               }
            }
            else
            {
                bbox.Initialize();
            }

            return bbox;
        }

        /// <summary>
        /// Creates the bounding box element on demand, for data nodes adopted through
        /// SetEsDataXMLNode that lack one, and then overwrites its text completely.
        /// </summary>
        public void SetLocalBoundingBox(Box3D bbox)
        {
            XmlNode bbox_node = m_esDataNode.SelectSingleNode(XMLUtil.NODE_LOCAL_BOUNDING_BOX);

            if (bbox_node == null)
            {
                bbox_node = CreateLocalBoundingBoxNode();

            }
            // <esLocalBoundingBox>

            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // This axis-pair order must match the parse order in GetLocalBoundingBox.
            builder.Append(bbox.xmin);
            builder.Append(' ');
            builder.Append(bbox.xmax);
            builder.Append(' ');
            builder.Append(bbox.ymin);
            builder.Append(' ');
            builder.Append(bbox.ymax);
            builder.Append(' ');
            builder.Append(bbox.zmin);
            builder.Append(' ');
            builder.Append(bbox.zmax);

            bbox_node.InnerText = builder.ToString();

            //</esLocalBoundingBox>

        }

        /// <summary>
        /// Appends a new, empty bounding box element to the data node and returns it. m_esDataNode
        /// must already be set and must belong to a document.
        /// </summary>
        private XmlNode CreateLocalBoundingBoxNode()
        {
            // <esLocalBoundingBox>
            XmlDocument projDoc = m_esDataNode.OwnerDocument;
            XmlNode node = projDoc.CreateNode(XmlNodeType.Element, XMLUtil.NODE_LOCAL_BOUNDING_BOX, "");
            m_esDataNode.AppendChild(node);

            return node;
        }
    }
}
