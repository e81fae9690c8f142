/*
 * Turns a NODETYPE value into a live object whose concrete type is named in an embedded XML
 * resource. A single lazily created instance reads every NODE element of that resource once and
 * keys it by its integer ID attribute. The two public factory methods look up either the NODENAME
 * child (tree node) or the DATAOBJNAME child (data object) of the entry. They load the DLL named
 * by ASSEMBLYDLL from the application's startup folder, resolve the type through
 * ApplicationDocument.GetTypeFromDocType, and instantiate it with or without constructor
 * arguments. An empty map, a missing DLL file or an unresolved type each yields null.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using DRARINIX.EnSuiteUIUtility;

using System.Collections.Generic;
using System.Windows.Forms;
using DRARINIX.MelveTor;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    public class ExchangeNodeTypeXML
    {
        /// <summary>
        /// Node type to its NODE element. Filled once by ReadXml and only read afterwards, so every
        /// lookup sees the same resource content.
        /// </summary>
        private Dictionary<NODETYPE, XmlNode> ExchangeNodeList;
        
        /// <summary>
        /// Shared instance, created on the first GetNodeXMLObj call and reused for the rest of the
        /// process.
        /// </summary>
        private static ExchangeNodeTypeXML nodeXmlObj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        private ExchangeNodeTypeXML() 
        {
            // The constructor is private so instances only come from GetNodeXMLObj, and the map is
            // complete before any lookup method can run.
            ReadXml();
        }

        /// <summary>
        /// Read Exchange Node Data File
        /// </summary>
        private void ReadXml()
        {
            ExchangeNodeList = new Dictionary<NODETYPE, XmlNode>();
        
            // The method calling ReadXml is this class's own constructor, so the calling assembly
            // is the one containing this class, and the resource is looked up there.
            XmlDocument doc = GeneralUtility.GetXMLDocument(Assembly.GetCallingAssembly(), "DRARINIX.MelveTor.EsExchangeNodeData.xml");
            string nodexpath = "EsExchangeNodes/NODE";
            
            XmlNodeList nodeList = doc.SelectNodes(nodexpath);
           
            int nodeID;
            foreach(XmlNode node in nodeList)
            {
                // Every NODE needs an integer ID attribute; a missing attribute or non-numeric
                // text throws here and aborts construction.
                nodeID = Convert.ToInt32(node.Attributes["ID"].InnerText);
                // Dictionary.Add throws on a repeated ID, so the resource must not list the same
                // ID twice. The cast does not check that the number is a defined NODETYPE member.
                ExchangeNodeList.Add((NODETYPE)nodeID, node);

            }
        }
        /// <summary>
        /// Gets Node Name for the Node
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private string GetNodeItemName(NODETYPE ID)
        {
            // An unknown ID leaves the result empty, which later makes GetAssemblyDLL and the type
            // lookup fail to null.
            string nodename = string.Empty;

            if (ExchangeNodeList.ContainsKey(ID) == true)
            {
                XmlNode tempnode = ExchangeNodeList[ID];
                // A known entry must have a NODENAME child; otherwise SelectSingleNode returns
                // null and reading InnerText throws.
                nodename = tempnode.SelectSingleNode("NODENAME").InnerText;
            }
            return nodename;
        }

        /// <summary>
        ///  Gets Node Name for the Node
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private string GetNodeObjName(NODETYPE ID)
        {
            string nodename = string.Empty;

            if (ExchangeNodeList.ContainsKey(ID) == true)
            {
                XmlNode tempnode = ExchangeNodeList[ID];
                // Same lookup as GetNodeItemName but reads DATAOBJNAME, so one NODE entry names
                // both a tree node type and a data object type.
                nodename = tempnode.SelectSingleNode("DATAOBJNAME").InnerText;
            }
            return nodename;
        }

        /// <summary>
        /// Gets Node DLL
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private Assembly GetAssemblyDLL(NODETYPE ID)
        {
            string nodedll = string.Empty;


            if(ExchangeNodeList.ContainsKey(ID) ==true)
            {
                XmlNode tempnode = ExchangeNodeList[ID];
                // A known entry must carry an ASSEMBLYDLL child, or this line throws.
                nodedll = tempnode.SelectSingleNode("ASSEMBLYDLL").InnerText;
            }

            if (nodedll != string.Empty)
            {
                // The DLL name is taken relative to the executable's folder, e.g. "Nodes.dll"
                // becomes "<startup folder>\Nodes.dll".
                string fullpath = Application.StartupPath + "\\" + nodedll;
                if(File.Exists(fullpath))
                {
                    return Assembly.LoadFrom(fullpath);
                }
            }

            // Reached for unknown IDs, an empty DLL name, or a file that does not exist.
            return null;
        }

        /// <summary>
        /// Gets the ExchangeNodeTypeXML Object
        /// </summary>
        /// <returns></returns>
        public static ExchangeNodeTypeXML GetNodeXMLObj()
        {
            // The first call builds and loads the map; later calls return the same object.
            if(nodeXmlObj == null)
            {
                nodeXmlObj = new ExchangeNodeTypeXML();
            }

            return nodeXmlObj;
        }

        /// <summary>
        /// Gets the ExchangeNodeObject
        /// </summary>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public DRARINIXItemObjects GetExchangeNodeObject(NODETYPE nodeType, object[] argList)
        {
            // No entries were read, so nothing can be resolved.
            if (ExchangeNodeList.Count < 1)
            {
                return null;
            }
            string docName = GetNodeObjName(nodeType);
            Assembly dll = GetAssemblyDLL(nodeType);

            DRARINIXItemObjects esObj = null;
            Type type = null;

            if(dll != null)
            {
                // The type name comes from DATAOBJNAME and is searched only inside the node's own
                // DLL.
                type = ApplicationDocument.GetTypeFromDocType(docName, dll);
            }

            if (type != null)
            {
                // A null argument list selects the parameterless constructor; otherwise Activator
                // picks a constructor matching the argument types. The cast throws if the created
                // object is not a DRARINIXItemObjects.
                if (argList == null)
                {
                    esObj = (DRARINIXItemObjects)Activator.CreateInstance(type);
                }
                else
                {
                    esObj = (DRARINIXItemObjects)Activator.CreateInstance(type, argList);
                }
            }
            return esObj;
        }
        /// <summary>
        /// Gets the Node Item
        /// </summary>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public DRARINIXTreeNode GetExchangeNodeItem(NODETYPE nodeType, object[] argList)
        {
            if (ExchangeNodeList.Count < 1)
            {
                return null;
            }
            // Uses NODENAME rather than DATAOBJNAME, so the same NODE entry produces the tree node
            // counterpart of GetExchangeNodeObject's data object.
            string nodeName = GetNodeItemName(nodeType);
            Assembly dll = GetAssemblyDLL(nodeType);

            object esItem = null;
            Type type = null;

            if (dll != null)
            {
                type = ApplicationDocument.GetTypeFromDocType(nodeName, dll);
            } 
            
            if(type != null)
            {
                if (argList == null)
                {
                    esItem = Activator.CreateInstance(type);
                }
                else
                {
                    esItem = Activator.CreateInstance(type, argList);
                }
            }
            // The as-cast returns null when the created object is not a DRARINIXTreeNode, unlike
            // the throwing cast in GetExchangeNodeObject.
            return esItem as DRARINIXTreeNode;
        }

    }
}
