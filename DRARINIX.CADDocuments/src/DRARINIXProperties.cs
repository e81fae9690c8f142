/*
 * Builds the name and value table that a properties window shows for a selected tree node, taken
 * from XML Property elements under that node's metadata node. The constructor stores the active
 * document before calling Initialize, because the gatherers read its format version, units and
 * precision. ShowProperties picks a gatherer by node type, or builds a single Name entry for
 * folders. Each gatherer reads Property elements through GetProperties into a NameValueCollection,
 * then filters, renames or formats them into a SortedList ordered by key. That list, which may be
 * null, goes to the base window's DisplayInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Xml;
using System.Xml.Schema;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using System.Collections.Specialized;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
namespace DRARINIX.CADDocuments
{
    public class DRARINIXProperties : DRARINIXInformationWindow
    {
        #region Member Variables

        /// <summary>
        /// Active document, read for its format version, display unit, conversion factor and
        /// precision; it must be set before any gatherer runs.
        /// </summary>
        private CADDocumentBase m_doc;
        #endregion

        #region Constructor
        public DRARINIXProperties(DRARINIXTreeNode node, CADDocumentBase activedoc)
        {
            InitializeComponent();
            this.Location = new Point(3, 2);
            // Assigned before Initialize, because GetFileItemProperty and GetEntityItemProperty
            // dereference m_doc while building the table.
            m_doc = activedoc;
            Initialize(node);
        }
        #endregion
        #region Initialization

        /// <summary>
        /// Displays Properties of a DRARINIXTreeNode
        /// </summary>
        /// <param name="node">DRARINIXTreeNode of which the properties to be displayed</param>
        public void Initialize(DRARINIXTreeNode node)
        {
            // A null node shows nothing at all; DisplayInfo is not called.
            if (node != null)
                ShowProperties(node);
            node = null;
        }

        /// <summary>
        /// Returns null for a null node or a node without metadata. Otherwise it returns filtered
        /// and renamed file properties, plus the file location and a normalised "Created By" key.
        /// </summary>
        private SortedList GetFileItemProperty(FileItemNode node)
        {
            if (node == null)
                return null;
            XmlNode metaNode = node.GetMetaDataNode();
            if (metaNode == null)
                return null;
            string fileLocation = string.Empty;
            string fileSource = string.Empty;
            string fileDocType = string.Empty;
            XmlNode sourceNode, docTypeNode, locationNode ;

             // Send old file name and get info based on new version 
            if (EnSuiteUIUtility.GeneralUtility.m_MajorEsImageFormatVersion > Convert.ToInt16(m_doc.GetES3DMajorFormatVersion()))
            {
               // When the application's major image format version is greater than the document's,
               // location, source and document type are read from esObjectData children of the
               // metadata node's parent. A missing child leaves its value empty.
               sourceNode = metaNode.ParentNode.SelectSingleNode("esObjectData/esSource");               
               docTypeNode = metaNode.ParentNode.SelectSingleNode("esObjectData/esDocType");
               locationNode = metaNode.ParentNode.SelectSingleNode("esObjectData/esLocation");
               if (sourceNode != null)
                   fileSource = sourceNode.InnerText;
               if (docTypeNode != null)
                   fileDocType = docTypeNode.InnerText;
               if (locationNode != null)
                   fileLocation = locationNode.InnerText;
            }
            else
            {
                // Documents at or above the application's format version take location and
                // document type from the node's own getters.
                fileLocation = node.GetLocation();
                fileDocType = node.GetDocType();
            }
            
            // SortedList.Add throws on a duplicate key. Each key added below is checked or comes
            // from the collection's unique keys.
            SortedList properties = new SortedList();
            //get Info from ES_META node
            XmlNodeList metaPropNodes = metaNode.SelectNodes("Property");
            NameValueCollection propertyValues = new NameValueCollection();
            // A multi-valued property keeps all its values under one key, so Get(index) returns
            // them joined by commas, for example "A,B".
            GetProperties(metaPropNodes, ref propertyValues);
            for (int index = 0; index < propertyValues.Count; index++)
            {
                string propName = propertyValues.GetKey(index);
                string propValue = propertyValues.Get(index);
                switch (propName)
                {
                    // The document UUID is never shown.
                    case "Document_UUID":
                        continue;
                    // These four are dropped when empty. Properties that reach the default branch
                    // are added even when empty.
                    case "Name":
                    case "Status":
                    case "Units":
                    case "Source":
                        if (string.IsNullOrEmpty(propValue))
                            continue;
                        properties.Add(propName, propValue);
                        continue;
                    case "Size":
                        if (string.IsNullOrEmpty(propValue))
                            continue;
                        // Size is stored in bytes and shown in whole kilobytes, halves rounded up:
                        // 1536 bytes gives 1.5, shown as "2 KB". long.Parse throws on a non-integer
                        // or a value above long.MaxValue.
                        double dSize = long.Parse(propValue) / 1024.0;
                        long iSize = (long)Math.Round(dSize, MidpointRounding.AwayFromZero);
                        string strSize = iSize.ToString() + " KB";
                        properties.Add(propName, strSize);
                        continue;
                    case "Color":
                        // Besides empty values, the exact text "RGB(-1,-1,-1)" is left out.
                        if (string.IsNullOrEmpty(propValue) || ((propValue == "RGB(-1,-1,-1)")))
                            continue;
                        properties.Add("Color", propValue);
                        continue;
                    case "_Material_Type_":
                        // Material is never shown for assemblies. It is also hidden when empty or
                        // when it equals "Not Set" (case-sensitive).
                        if (node.IsAssembly)
                            continue;
                        if (string.IsNullOrEmpty(propValue) || (string.Compare(propValue, "Not Set") == 0))
                            continue;
                        // The key carries trailing spaces, which become part of both the sort key
                        // and the label shown.
                        properties.Add("Material   ", propValue);
                        continue;
                    case "_Part_Number_":
                        if (string.IsNullOrEmpty(propValue))
                            continue;
                        properties.Add("Part Number  ", propValue);
                        continue;
                    default:
                        properties.Add(propName, propValue);
                        continue;

                }

            }

            //add location at Last
            if (string.IsNullOrEmpty(fileLocation) == false)
            {
                // Location is added only when the metadata has no property named "Location".
                // Because the list is sorted, it lands in key order, not at the end.
                if (!properties.ContainsKey("Location"))
                    properties.Add("Location", fileLocation);
            }

            // Finds the first key that equals "createdby" in any letter case, such as "CreatedBy"
            // or "CREATEDBY". It then re-adds that entry as "Created By".
            int createdByIdx = -1;
            foreach (DictionaryEntry entry in properties)
            {
                string key = entry.Key.ToString().ToLower();
                if (key == "createdby")
                {
                    createdByIdx = properties.IndexOfKey(entry.Key);
                    // The loop stops before the list is changed, because changing a SortedList
                    // while enumerating it throws.
                    break;
                }
            }
            if (createdByIdx != -1)
            {
                string value = properties.GetByIndex(createdByIdx).ToString();
                properties.RemoveAt(createdByIdx);
                properties.Add("Created By", value);
            }

            return properties;           
        }

        /// <summary>
        /// Collects the node's own properties, then those under esExternalMetaNode. A single-valued
        /// external property replaces an earlier value of the same name. The result is filtered
        /// through the default list: Name, Total number of points, Color, Position, Layer and
        /// Visibility.
        /// </summary>
        private SortedList GetNodeProperties(DRARINIXTreeNode node)
        {
            XmlNode metaNode = node.GetMetaDataNode();
            if (metaNode == null)
                return null;
            XmlNodeList propNodes = metaNode.SelectNodes("Property");
            NameValueCollection propertyValues = new NameValueCollection();
            GetProperties(propNodes, ref propertyValues);

            XmlNode extenrMetaNode = metaNode.SelectSingleNode("esExternalMetaNode");
            if (extenrMetaNode != null)
            {
                propNodes = extenrMetaNode.SelectNodes("Property");
                GetProperties(propNodes, ref propertyValues);
            }


            // A null type falls to the default case of the switch in
            // GetPropertiesToBeShownForAGivenType.
            SortedList propertiesToShow = GetPropertiesToShow(propertyValues, null);
            propertyValues.Clear();
            return propertiesToShow;         
        }

        private SortedList GetEntityItemProperty(EntityItemNode node)
        {
            XmlNode metaNode = node.GetMetaDataNode();
            if (metaNode == null)
                return null;
            // Lengths and points are multiplied by the document's display conversion factor and
            // labelled with its unit string. Angles are not converted.
            string unitStr = UnitConvert.GetUnitAsString(m_doc.DOCUMENTUNIT);
            double unitConvert = m_doc.GetDisplayConverFactor();
            NameValueCollection propertyValues = new NameValueCollection();
            XmlNodeList propNodes = metaNode.SelectNodes("Property");
            GetProperties(propNodes, ref propertyValues);

            // Set on an existing key keeps the collection's count and order, so replacing values
            // inside this index loop is sound.
            for (int index = 0; index < propertyValues.Count; index++)
            {
                string propName = propertyValues.GetKey(index);
                string propValue = propertyValues.Get(index);
                string displayValue = string.Empty;
                switch (propName)
                {
                    // Angles are shown in radians, rounded to the document precision. double.Parse
                    // throws on an empty or non-numeric value and follows the current culture.
                    case "Angle":
                    case "Start_Angle":
                    case "End_Angle":
                        double angleValue = double.Parse(propValue);
                        displayValue = UnitConvert.GetRoundedValueAsString(angleValue, m_doc.GetDocumentPrecession()) + " rad";
                        break;
                    case "Radius":
                    case "Major_Radius":
                    case "Minor_Radius":
                    case "Focal_distance":
                        // For example, Radius "2.5" with a conversion factor of 10 becomes 25,
                        // then is rounded to the document precision and followed by the unit
                        // string.
                        double lengthValue = double.Parse(propValue);
                        lengthValue *= unitConvert;
                        displayValue = UnitConvert.GetRoundedValueAsString(lengthValue, m_doc.GetDocumentPrecession()) + " " + unitStr;
                        break;
                    case "Start_Point":
                    case "End_Point":
                    case "Center":
                    case "Origin":
                    case "Reference_Direction":
                    case "Normal":
                        // Expects three numbers separated by single spaces. For "1 2.5 -3" the
                        // spaces are at 1 and 5, giving x "1", y "2.5" (Substring(2, 3)) and z
                        // "-3". A value with fewer than two spaces throws.
                        int firstSpaceIdx = propValue.IndexOf(" ");
                        int secondSpaceIdx = propValue.IndexOf(" ", firstSpaceIdx + 1);
                        string xValue = propValue.Substring(0, firstSpaceIdx);
                        string yValue = propValue.Substring(firstSpaceIdx + 1, secondSpaceIdx - firstSpaceIdx - 1);
                        string zValue = propValue.Substring(secondSpaceIdx + 1);
                        double[] value = new double[3];
                        // Every coordinate is scaled by the conversion factor, including the
                        // Normal and Reference_Direction components.
                        value[0] = double.Parse(xValue) * unitConvert;
                        value[1] = double.Parse(yValue) * unitConvert;
                        value[2] = double.Parse(zValue) * unitConvert;
                        for (int i = 0; i < 3; i++)
                        {
                            // Each coordinate is followed by a space, so the display text ends
                            // with a trailing space.
                            displayValue += UnitConvert.GetRoundedValueAsString(value[i], m_doc.GetDocumentPrecession()) + " ";
                        }
                        break;
                }
                // Properties not matched above keep their raw text.
                if (displayValue != string.Empty)
                    propertyValues.Set(propName, displayValue);
            }

            // External properties are merged after formatting, so their values are not converted.
            // A single-valued one with the same name replaces the formatted value.
            XmlNode extenrMetaNode = metaNode.SelectSingleNode("esExternalMetaNode");
            if (extenrMetaNode != null)
            {
                propNodes = extenrMetaNode.SelectNodes("Property");
                GetProperties(propNodes, ref propertyValues);
            }
            // Curve_Type selects which property list is shown. A missing Curve_Type yields null
            // and the default list.
            string curveType = propertyValues.Get("Curve_Type");
            SortedList propertiesToShow = GetPropertiesToShow(propertyValues, curveType);
            propertyValues.Clear();
            return propertiesToShow;

            
        }
        /// <summary>
        /// Reads the Name and Value attributes of each Property element. An element without either
        /// attribute throws a NullReferenceException.
        /// </summary>
        private void GetProperties(XmlNodeList propNodes, ref NameValueCollection propertyTable)
        {
            for (int index = 0; index < propNodes.Count; index++)
            {
                XmlAttributeCollection attributes = propNodes[index].Attributes;
                if (attributes != null)
                {
                    string propName = attributes["Name"].Value;
                    string propValue = attributes["Value"].Value;
                    // A multi-valued property gains a value only when that exact string is not
                    // already stored. Reading "A", "B", "A" stores "A" and "B". Any other property
                    // is overwritten, so the last occurrence wins.
                    bool isMultiValue = DRARINIXTreeNode.PROPERTY_STR.IsMultiValueProperty(propName) ;
                    if (isMultiValue)
                    {
                        string []currPropValues = propertyTable.GetValues(propName);
                        bool bFound = false;
                        if (currPropValues != null)
                        {
                            for (int currPropValIdx = 0; currPropValIdx < currPropValues.Length; currPropValIdx++)
                            {
                                if (currPropValues[currPropValIdx].Equals(propValue))
                                {
                                    bFound = true;
                                    break; ;
                                }
                            }
                        }
                        if (!bFound)
                            propertyTable.Add(propName, propValue);
                    }
                    else
                    {
                        propertyTable.Set(propName, propValue);
                    }

                }
            }
        }

        /// <summary>
        /// Maps a curve type to the names allowed for display. Null and unlisted types get the
        /// default list. The order of names here does not set the display order, because the
        /// SortedList sorts by key.
        /// </summary>
        private StringCollection GetPropertiesToBeShownForAGivenType(string Entity_type )
        {
            StringCollection propertiesToShow = new StringCollection();
            switch (Entity_type)
            {
                case "Line":
                    propertiesToShow.Add("Name");
                    propertiesToShow.Add("Curve_Type");
                    propertiesToShow.Add("Color");	
                    propertiesToShow.Add("Layer");
                    propertiesToShow.Add("Visibility");
                    propertiesToShow.Add("Start_Point");
                    propertiesToShow.Add("End_Point");
                    break;
                case "Arc":
                    propertiesToShow.Add("Name");
                    propertiesToShow.Add("Curve_Type");
                    propertiesToShow.Add("Color");	
                    propertiesToShow.Add("Layer");
                    propertiesToShow.Add("Visibility");
                    propertiesToShow.Add("Center");
                    propertiesToShow.Add("Radius");
                    propertiesToShow.Add("Start_Angle");
                    propertiesToShow.Add("End_Angle");
                    propertiesToShow.Add("Reference_Direction");
                    propertiesToShow.Add("Normal");
                    break;
                case "Ellipse":
                    propertiesToShow.Add("Name");
                    propertiesToShow.Add("Curve_Type");
                    propertiesToShow.Add("Color");
                    propertiesToShow.Add("Layer");
                    propertiesToShow.Add("Visibility");
                    propertiesToShow.Add("Center");
                    propertiesToShow.Add("Major_Radius");
                    propertiesToShow.Add("Minor_Radius");
                    propertiesToShow.Add("Start_Angle");
                    propertiesToShow.Add("End_Angle");
                    propertiesToShow.Add("Reference_Direction");
                    propertiesToShow.Add("Normal");
                    break;
                case "Parabola":
                case "Hyperbola":
                    propertiesToShow.Add("Name");
                    propertiesToShow.Add("Curve_Type");
                    propertiesToShow.Add("Color");
                    propertiesToShow.Add("Layer");
                    propertiesToShow.Add("Visibility");
                    propertiesToShow.Add("Focal_Point");
                    propertiesToShow.Add("Focal_Distance");
                    propertiesToShow.Add("Angle");
                    propertiesToShow.Add("Start_Param");
                    propertiesToShow.Add("End_Param");
                    propertiesToShow.Add("Reference_Direction");
                    propertiesToShow.Add("Normal");
                    break;
                case "Spline":
                    propertiesToShow.Add("Name");
                    propertiesToShow.Add("Curve_Type");
                    propertiesToShow.Add("Color");
                    propertiesToShow.Add("Layer");
                    propertiesToShow.Add("Visibility");                    
                    break;
                default:
                    propertiesToShow.Add("Name");
                    propertiesToShow.Add("Total number of points");
                    propertiesToShow.Add("Color");
                    propertiesToShow.Add("Position");
                    propertiesToShow.Add("Layer");
                    propertiesToShow.Add("Visibility");
                    break;
            }
            return propertiesToShow;
        }

        // Gets property hashtable for Entity and display
        //
        private void ShowProperties(DRARINIXTreeNode node)
        {
            SortedList propertiesToShow = null;

            // Folder nodes show only their text. Entity nodes use the curve-type lists. File nodes
            // use the file filter. The part, view, annotation and folder kinds listed use the
            // default list.
            switch (node.GetNodeType())
            {

                case UnifiedInterop.NODETYPE.nodefile:
                    // The as cast yields null for a node that is not a FileItemNode, and
                    // GetFileItemProperty then returns null.
                    propertiesToShow = GetFileItemProperty(node as FileItemNode);
                    break;
                case UnifiedInterop.NODETYPE.nodefolder:
                    propertiesToShow = new SortedList();
                    propertiesToShow.Add("Name", (node as FolderItemNode).Text);
                    break;
                case UnifiedInterop.NODETYPE.nodeentity:
                    propertiesToShow = GetEntityItemProperty(node as EntityItemNode);
                    break;
                case UnifiedInterop.NODETYPE.nodepart:
                case UnifiedInterop.NODETYPE.nodeassembly:
                case UnifiedInterop.NODETYPE.nodesubassembly:
                case UnifiedInterop.NODETYPE.nodeview:
                case UnifiedInterop.NODETYPE.nodeannotation:
                case UnifiedInterop.NODETYPE.folder3D:
                case UnifiedInterop.NODETYPE.folderAnnotation:
                case UnifiedInterop.NODETYPE.foldervec:
                case UnifiedInterop.NODETYPE.folderViewOrAssembly:
                    propertiesToShow = GetNodeProperties(node);
                    break;
                // Unlisted node types leave the table null. That null is passed to DisplayInfo
                // along with the node text.
                default:
                    break;
            }
            // The window title is "Properties" with the node text, and the columns are headed
            // "Name" and "Value".
            base.DisplayInfo(null, "Properties", node.Text, "Name", "Value", propertiesToShow);
        }

        //method takes NameValueCollection of property values and the array of Property Names to Return
        //Here if a given property doesn't exist in source collection or is empty, it is skipped
        private SortedList GetPropertiesToShow(NameValueCollection propertyValues, string entityType)
        {
            // Only names in the type's list that have a non-empty value are added.
            SortedList propertiesToShow = new SortedList();     
            StringCollection propertiesToBeShown = GetPropertiesToBeShownForAGivenType(entityType);
            for (int index = 0; index < propertiesToBeShown.Count; index++)
            {
                // NameValueCollection lookups ignore case by default, so "Focal_Distance" finds a
                // stored "Focal_distance".
                string propValue = propertyValues.Get(propertiesToBeShown[index]);
                if (!string.IsNullOrEmpty(propValue))
                    propertiesToShow.Add(propertiesToBeShown[index], propValue);
            }
            return propertiesToShow;

        }
        #endregion

        #region Component Designer generated code
       
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when disposing from code, then defers to the base
        /// window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DRARINIXProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Name = "DRARINIXProperties";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }

}
