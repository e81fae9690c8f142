using System;
using System.Collections.Generic;
using System.Xml;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;


namespace DRARINIX.MelveTor
{
   public class DesignVariant : IDesignVariant
   {
#region "Members"

      /// <summary>
      /// This is the variant's XML element. Every read and write below goes through its esMetaData
      /// child.
      /// </summary>
      private XmlNode variantNode=null; 

        /// <summary>
      /// each element node has a reference to theDesignVariant in which it is present
      /// this list contains all the file nodes having a reference to this Design Variant
      /// </summary>
        public List<FileItemNode> FileNodes = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="VariantXMLNode"></param>

      public DesignVariant(XmlNode VariantXMLNode)
      { 
                 // Every method below dereferences this node, so it must not be null.
                 // DetachFileNode nulls it once the last file node is removed.
                 variantNode = VariantXMLNode;
              


                 FileNodes = new List<FileItemNode>();
      }

      #endregion

      #region IDesignVariant Members

      /// <summary>
      /// Stores a variant Meta property 
      /// </summary>
      /// <param name="PropertyName"></param>
      /// <param name="Value_in"></param>
      /// <param name="ValueUnit_in"></param>
      /// <param name="ValueType"></param>
      public unsafe void AddVariantMetaProperty(sbyte* PropertyName, sbyte* Value_in, UNITS ValueUnit_in, VALUE_TYPE ValueType)
      {
              string prop = GeneralUtility.GetStringFromUTF8EncodedBytes(PropertyName);
              string value = GeneralUtility.GetStringFromUTF8EncodedBytes(Value_in);
              ////Create a Property element node and append it to the design variant node

                XmlDocument parentDoc = variantNode.OwnerDocument;

                XmlAttribute nameAttribute = parentDoc.CreateAttribute("Name");
                nameAttribute.Value = prop;

                XmlAttribute valueAttribute = parentDoc.CreateAttribute("Value");
                valueAttribute.Value = value;

                XmlAttribute valueType = parentDoc.CreateAttribute("VALUE_TYPE");
                valueType.Value = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueTypeAsString(ValueType);

                XmlNode propertyNode = parentDoc.CreateNode(XmlNodeType.Element, "Property", null);
                propertyNode.Attributes.Append(nameAttribute);
                propertyNode.Attributes.Append(valueAttribute);
                propertyNode.Attributes.Append(valueType);

                //The externalMetaData node to which we should attach all the meta properties
                XmlNode externalMetaDataNode = variantNode.SelectSingleNode("esMetaData");
                // Meta properties live one level deeper than variant properties, under
                // esMetaData/esExternalMetaNode. Both nodes must already exist.
                XmlNode oldPropertyNode = externalMetaDataNode.SelectSingleNode("esExternalMetaNode");

                //replace the previous property if present
                XmlNode oldProperty = null;
                // Names are matched exactly. An existing Property with the same Name is replaced
                // in place, which keeps its position, rather than being duplicated.
                GetExternalPropertyNode(prop, ref oldProperty);


                if (oldProperty == null)
                    oldPropertyNode.AppendChild(propertyNode);

                else
                    oldPropertyNode.ReplaceChild(propertyNode, oldProperty);

      }

      /// <summary>AddVariantProperty with the value as text.</summary>
      public unsafe void AddVariantProperty(PROPERTY Property_in, string Value_in, UNITS ValueUnit_in, VALUE_TYPE ValueType)
      {
          byte[] value = System.Text.Encoding.UTF8.GetBytes((Value_in ?? string.Empty) + "\0");
          fixed (byte* pValue = value)
              AddVariantProperty(Property_in, (sbyte*)pValue, ValueUnit_in, ValueType);
      }

      /// <summary>
      /// Stores a variant property
      /// </summary>
      /// <param name="Property_in"></param>
      /// <param name="Value_in"></param>
      /// <param name="ValueUnit_in"></param>
      /// <param name="ValueType"></param>
      public unsafe void AddVariantProperty(PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnit_in, VALUE_TYPE ValueType)
      {
              string prop = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(Property_in);
              string value = GeneralUtility.GetStringFromUTF8EncodedBytes(Value_in);

              //Create a Property element node and append it to the design variant node

              XmlDocument parentDoc = variantNode.OwnerDocument;

              XmlAttribute nameAttribute = parentDoc.CreateAttribute("Name");
              nameAttribute.Value = prop;

              XmlAttribute valueAttribute = parentDoc.CreateAttribute("Value");
              valueAttribute.Value = value;

              XmlAttribute valueType = parentDoc.CreateAttribute("VALUE_TYPE");
              valueType.Value = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueTypeAsString(ValueType);

              XmlNode propertyNode = parentDoc.CreateNode(XmlNodeType.Element, "Property", null);
              propertyNode.Attributes.Append(nameAttribute);
              propertyNode.Attributes.Append(valueAttribute);
              propertyNode.Attributes.Append(valueType);

              //The designVariantmetadata node to which we should attach all the properties
              XmlNode variantMetaDataNode = variantNode.SelectSingleNode("esMetaData");

              //replace the previous property if present
                XmlNode oldProperty = null;
                // Variant properties sit directly under esMetaData. Nested esExternalMetaNode
                // Property elements are not searched, so names in the two sets cannot collide.
                GetVariantPropertyNode(prop, ref oldProperty);


                // If no Property with this name exists, the new one goes at the end, after any
                // esExternalMetaNode child.
                if (oldProperty == null)
                    variantMetaDataNode.AppendChild(propertyNode);

                else
                    variantMetaDataNode.ReplaceChild(propertyNode, oldProperty);

      }

      /// <summary>
      /// Returns the number of variant Meta properties
      /// </summary>
      /// <returns></returns>
      public int GetVariantMetaPropertiesCount()
      {
          int propertycount = 0;
          XmlNode variantMetaDataNode = variantNode.SelectSingleNode("esMetaData");
          XmlNode externalMetaDataNode = variantMetaDataNode.SelectSingleNode("esExternalMetaNode");

          // Only direct Property children are counted, in document order. That order is the order
          // the index lookups use.
          XmlNodeList dvMetaProps = externalMetaDataNode.SelectNodes("Property");

          propertycount = dvMetaProps.Count;

          return propertycount;
      }

      /// <summary>
      /// Returns the variant meta property, name, value ,unit and valuetype stored at the index
      /// </summary>
      /// <param name="Index_in"></param>
      /// <param name="PropertyName_out"></param>
      /// <param name="PropertyValue_out"></param>
      /// <param name="PropertyValueUnit_out"></param>
      /// <param name="PropertyValueType_out"></param>
      public void GetVariantMetaPropertyAt(int Index_in, out string PropertyName_out, out string PropertyValue_out, out UNITS PropertyValueUnit_out, out VALUE_TYPE PropertyValueType_out)
      {
          PropertyName_out = string.Empty;
          PropertyValue_out = string.Empty;
          // The unit is never stored in the XML, so it always comes back as dimensionless,
          // whatever unit was passed when the property was added.
          PropertyValueUnit_out = UNITS.UNIT_DIMENSIONLESS;
          PropertyValueType_out = VALUE_TYPE.VALUE_INVALID;

          XmlNode variantMetaDataNode = variantNode.SelectSingleNode("esMetaData");
          XmlNode externalMetaDataNode = variantMetaDataNode.SelectSingleNode("esExternalMetaNode");
          XmlNodeList propertyNodes = externalMetaDataNode.SelectNodes("Property");

          if (propertyNodes != null)
          {
              // The indexer returns null for an index that is out of range or negative, so the
              // outputs keep their defaults instead of throwing.
              XmlNode propertyNode = propertyNodes[Index_in];

              if (propertyNode != null)
              {


                 XmlAttributeCollection attributeCollection = propertyNode.Attributes;

                 if (attributeCollection["Name"] != null)
                      PropertyName_out= attributeCollection["Name"].Value;

                 if (attributeCollection["Value"] != null)
                     PropertyValue_out = attributeCollection["Value"].Value;

                 // A missing VALUE_TYPE attribute leaves the type as VALUE_INVALID.
                 if (attributeCollection["VALUE_TYPE"] != null)
                     PropertyValueType_out = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(attributeCollection["VALUE_TYPE"].Value);
   

              }
          }
      }

      /// <summary>
      /// Marks this variant as the active one of its file; IsActive then gives 1, otherwise 0.
      /// </summary>
      private bool m_IsActive;

      public void SetActive()
      {
          m_IsActive = true;
      }

      public short IsActive()
      {
          return (short)(m_IsActive ? 1 : 0);
      }

      /// <summary>
      /// Returns the variant name
      /// </summary>
      /// <returns></returns>
      public string GetVariantName()
      {
          // This throws if the variant element has no Name attribute.
          return variantNode.Attributes["Name"].Value;
       }

      /// <summary>
      /// Returns the number of variant properties
      /// </summary>
      /// <returns></returns>
      public int GetVariantPropertiesCount()
      {
          int propertycount = 0;
          XmlNode variantMetaDataNode = variantNode.SelectSingleNode("esMetaData");
          XmlNodeList dvMetaProps = variantMetaDataNode.SelectNodes("Property");

          propertycount = dvMetaProps.Count;

          return propertycount;
      }

      /// <summary>
      /// Returns the property value, value unit, and the type of the variant property 
      /// for the specified variant property name
      /// </summary>
      /// <param name="Property_in"></param>
      /// <param name="PropertyValue_out"></param>
      /// <param name="PropertyValueUnit_out"></param>
      /// <param name="PropertyValueType_out"></param>
      public void GetVariantProperty(PROPERTY Property_in, out string PropertyValue_out, out UNITS PropertyValueUnit_out, out VALUE_TYPE PropertyValueType_out)
      {
          PropertyValue_out = string.Empty;
          PropertyValueUnit_out = UNITS.UNIT_DIMENSIONLESS;
          PropertyValueType_out = VALUE_TYPE.VALUE_INVALID;

          string propname = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(Property_in);

          XmlNode variantMetaDataNode = variantNode.SelectSingleNode("esMetaData");

          XmlNodeList dvProps = variantMetaDataNode.SelectNodes("Property");

          if (dvProps != null)
          {
              XmlNode propNode = null;
              // A name that is not found leaves the value empty and the type VALUE_INVALID.
              GetVariantPropertyNode(propname, ref propNode);

              if (propNode != null)
              {
                 XmlAttributeCollection attributeCollection = propNode.Attributes;


      
                 if (attributeCollection["Value"] != null)
                    PropertyValue_out = attributeCollection["Value"].Value;

                 if (attributeCollection["VALUE_TYPE"] != null)
                    PropertyValueType_out = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(attributeCollection["VALUE_TYPE"].Value);

              }
          }
      }

      
      /// <summary>
      /// Returns the variant properties name value and units and type for the specified variant property at Index
      /// </summary>
      /// <param name="Index_in"></param>
      /// <param name="PropertyName_out"></param>
      /// <param name="PropertyValue_out"></param>
      /// <param name="PropertyValueUnit_out"></param>
      /// <param name="PropertyValueType_out"></param>
      public void GetVariantPropertyAt(int Index_in, out string PropertyName_out, out string PropertyValue_out, out UNITS PropertyValueUnit_out, out VALUE_TYPE PropertyValueType_out)
      {
          PropertyName_out = string.Empty;
          PropertyValue_out = string.Empty;
          PropertyValueUnit_out = UNITS.UNIT_DIMENSIONLESS;
          PropertyValueType_out = VALUE_TYPE.VALUE_INVALID;

          XmlNode variantMetaDataNode = variantNode.SelectSingleNode("esMetaData");
          XmlNodeList propertyNodes = variantMetaDataNode.SelectNodes("Property");

          if (propertyNodes != null)
          {
              XmlNode propertyNode = propertyNodes[Index_in];

              if (propertyNode != null)
              {

                 XmlAttributeCollection attributeCollection = propertyNode.Attributes;

                 if (attributeCollection["Name"] != null)
                      PropertyName_out= attributeCollection["Name"].Value;

                 if (attributeCollection["Value"] != null)
                     PropertyValue_out = attributeCollection["Value"].Value;

                 if (attributeCollection["VALUE_TYPE"] != null)
                     PropertyValueType_out = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(attributeCollection["VALUE_TYPE"].Value);
              }
          }
      }

      /// <summary>
      /// Returns true if the design variant is missing
      /// </summary>
      public bool Missing
      {
          get {
              string propValue = string.Empty;
              UnifiedInterop.UNITS valueUnit = UnifiedInterop.UNITS.UNIT_DIMENSIONLESS;
              UnifiedInterop.VALUE_TYPE valueType = UnifiedInterop.VALUE_TYPE.VALUE_INVALID;
              GetVariantProperty(UnifiedInterop.PROPERTY.PROPERTY_DV_MISSING, out propValue, out valueUnit, out valueType);
              
              bool m=false;
              // The comparison is exact and case-sensitive. Any value other than "Missing", an
              // absent property included, counts as not missing.
              if (propValue=="Missing")
                   m=true;
              return m;

          }
      }
      #endregion



      #region "Private Support methods"

      /// <summary>
      /// Removes the variant property (or, when isExternal, the external one) named
      /// propertyName; returns false when there is none.
      /// </summary>
      public bool RemoveVariantProperty(bool isExternal, string propertyName)
      {
          XmlNode propertyNode = null;
          if (isExternal)
              GetExternalPropertyNode(propertyName, ref propertyNode);
          else
              GetVariantPropertyNode(propertyName, ref propertyNode);
          if (propertyNode == null)
              return false;
          propertyNode.ParentNode.RemoveChild(propertyNode);
          return true;
      }

      /// <summary>
      /// Finds the xml node having the name attribute as propertyname
      /// </summary>
      /// <param name="propertyName"></param>
      /// <param name="oldProperty"></param>
      /// <returns></returns>
      private void GetExternalPropertyNode(string propertyName, ref XmlNode oldProperty)
      {
          XmlNode variantMetaDataNode = variantNode.SelectSingleNode("esMetaData");
          XmlNode externalMetaDataNode = variantMetaDataNode.SelectSingleNode("esExternalMetaNode");
          oldProperty = FindPropertyByName(externalMetaDataNode, propertyName);

      }

      /// <summary>
      /// Finds the xml node having the name attribute as propertyname
      /// </summary>
      /// <param name="propertyName"></param>
      /// <param name="oldProperty"></param>
      /// <returns></returns>
      private void GetVariantPropertyNode(string propertyName, ref XmlNode oldProperty)
      {
          XmlNode variantMetaDataNode = variantNode.SelectSingleNode("esMetaData");

          oldProperty = FindPropertyByName(variantMetaDataNode, propertyName);


      }

      /// <summary>
      /// Returns the first Property child node whose Name attribute equals propertyName
      /// </summary>
      private static XmlNode FindPropertyByName(XmlNode parentNode, string propertyName)
      {
          foreach (XmlNode propertyNode in parentNode.SelectNodes("Property"))
          {
              XmlAttribute nameAttribute = propertyNode.Attributes["Name"];
              // A null name is compared as an empty string, so it can match a Property whose Name
              // is empty. The first match in document order wins.
              if (nameAttribute != null && nameAttribute.Value == (propertyName ?? string.Empty))
                  return propertyNode;
          }

          return null;
      }

      #endregion

       /// <summary>
      /// Returns the Folder attribute of DesignVariant 
      /// </summary>
      /// <returns></returns>
      public string GetVariantFolderName()
      {
          // This throws if the variant element has no Folder attribute.
          return variantNode.Attributes["Folder"].Value;
      }


      internal void DetachFileNode(FileItemNode fNode)
      {
          FileNodes.Remove(fNode);
          // Once the last file node is detached, the XML node reference is dropped. After that,
          // any property or name call on this variant fails on a null node.
          if (FileNodes.Count == 0)
              variantNode = null;
      }
   }
}
