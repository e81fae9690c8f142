/*
 * Keeps one object folder's XML state in memory, reads and edits it, and writes it back to disk.
 * The constructor loads DetailInfo.xml and ComponentInfo.xml either from the folder or from
 * embedded templates, then caches frequently used nodes so that later edits write straight into
 * those documents. Component, esData, named view, bounding box and override methods all work on
 * the same three documents. Save writes the documents first and then asks each registered data
 * object to save its own files, collecting body ids for GeomInfo.x_b. Path helpers use isVariant,
 * where a variant folder sits one level below its file item's object folder.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using DRARINIX.EnSuiteUIUtility;
using System.Reflection;
using System.Windows.Forms;
#endregion

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Holds the three XML documents of one object folder: product info, DetailInfo.xml and
    /// ComponentInfo.xml. It also caches nodes inside them and maps esIds to their live data
    /// objects. Cached nodes belong to the documents they came from, so they are looked up again
    /// whenever a document is swapped out.
    /// </summary>
    public class EsDataObject
    {
        /// <summary>
        /// Passed in by the caller, and never loaded by this class; Clone hands the same instance
        /// to the clone, so edits through either object reach both.
        /// </summary>
        private XmlDocument m_productinfoXmlDocument;
        /// <summary>
        /// Root element is esDataList; it holds esData entries, NextId, LocalBoundingBox,
        /// NamedViews, Overrides and FoldersCollection.
        /// </summary>
        private XmlDocument m_DetailInfoXmlDocument;
        /// <summary>
        /// Root element should be esObject: InitComponentInfoXMLMembers searches relative to the
        /// root, but GetComponentCount and the index-based getters query "esObject/esComponentList"
        /// from the document.
        /// </summary>
        private XmlDocument m_ComponentInfoXmlDocument;
        /// <summary>
        /// Full folder path of this object; DetailInfo.xml, ComponentInfo.xml, GeomInfo.x_b and the
        /// data files are all resolved against it.
        /// </summary>
        private string m_ObjectPath;
        private string m_ObjectName;
        /// <summary>
        /// Maps the integer DataRef of an esData node to a body id; filled by ReadObject or
        /// AddBodyId and read by GetPSTag.
        /// </summary>
        private SortedList bodyids;

        /// <summary>
        /// Live data objects keyed by esId; Save walks this map, so an object that is not
        /// registered here never writes its own files.
        /// </summary>
        private Dictionary<int, DRARINIXDataObjects> EsIdDataObjectsList;

        /// <summary>
        /// Cached NextId element; GetNextID, SetNextID and the esData add path all read and write
        /// its text.
        /// </summary>
        private XmlNode m_NextIDNode;
        /// <summary>
        /// Cached component list and counter elements; they must be looked up again whenever the
        /// component document is replaced, or edits land in the old document.
        /// </summary>
        private XmlNode m_esComponentListNode;
        private XmlNode m_ComponentNextIDNode;
        private XmlNode m_LocalBoundingBoxNode;
        private XmlNode m_NamedViewNode;
        private XmlNode m_OverridesNode;

        /// <summary>
        /// Changes the path helpers: when true, m_ObjectPath is a variant folder nested inside the
        /// file item's object folder.
        /// </summary>
        private bool isVariant;
        private bool isModified;

        /// <summary>
        /// loadFromXMLs true reads the existing files under Objectpath; false starts from the
        /// embedded template documents. isVariant is always false here, so callers set IsAVariant
        /// afterwards when the path is a variant folder.
        /// </summary>
        public EsDataObject(XmlDocument productinfoXMLDoc, string objectName, string Objectpath, bool loadFromXMLs)
        {
            m_ObjectPath = Objectpath;
            m_ObjectName = objectName;
            m_productinfoXmlDocument = productinfoXMLDoc;
            if (loadFromXMLs)
            {
                InitializeEsDataObjectFromXMLs();
            }
            else
            {
                LoadDetailInfoAndComponentInfoXmls();
            }
            // Both Init calls must run after a document source has been chosen, since they query
            // the documents just loaded.
            InitComponentInfoXMLMembers();
            InitDetailInfoXMLMembers();
            
            EsIdDataObjectsList = new Dictionary<int, DRARINIXDataObjects>();
            isVariant = false;
            isModified = false;
        }

        /// <summary>
        /// DetailInfo.xml must exist, because XmlDocument.Load throws on a missing file. A missing
        /// ComponentInfo.xml is allowed and is built from the product info instead.
        /// </summary>
        private void InitializeEsDataObjectFromXMLs()
        {
            m_DetailInfoXmlDocument = new XmlDocument();
            m_ComponentInfoXmlDocument = new XmlDocument();
            m_DetailInfoXmlDocument.Load(GetDetailInfoXmLFile());

            string componentInfoXmlFile = GetComponentInfoXmlFile();
            if (System.IO.File.Exists(componentInfoXmlFile))
            {
                m_ComponentInfoXmlDocument.Load(componentInfoXmlFile);
            }
            else
            {
                // Older folders keep their component list inside the product info; this moves it
                // into the component document.
                SplitProductInfoXml();
            }

            // NamedViews and Overrides are created before InitDetailInfoXMLMembers runs, so that
            // m_NamedViewNode and m_OverridesNode are never null for documents read from disk. The
            // template path does not call these, so there the two fields are set only if the
            // template already holds those elements.
            CreateNamedViewNode();
            CreateOverridesNode();
            // Starts empty; ReadObject or AddBodyId fill it later. In the template path bodyids
            // stays null until one of them runs.
            bodyids = new SortedList();
        }

        /// <summary>
        /// Loads both documents from resources embedded in the executing assembly rather than from
        /// disk, giving a new object its starting content; nothing is written to the folder until
        /// Save.
        /// </summary>
        private void LoadDetailInfoAndComponentInfoXmls()
        {
            Assembly currAssem = Assembly.GetExecutingAssembly();
            String xmlComponentInfoName = GeneralUtility.GetManifestResourceName(currAssem, "ComponentInfo.xml"); 
            Stream strComponentInfo = currAssem.GetManifestResourceStream(xmlComponentInfoName);
            m_ComponentInfoXmlDocument = new XmlDocument();
            m_ComponentInfoXmlDocument.Load(strComponentInfo);

            xmlComponentInfoName = GeneralUtility.GetManifestResourceName(currAssem, "DetailInfo.xml"); 
            strComponentInfo = currAssem.GetManifestResourceStream(xmlComponentInfoName);
            m_DetailInfoXmlDocument = new XmlDocument();
            m_DetailInfoXmlDocument.Load(strComponentInfo);
        }

        /// <summary>
        /// Caches ComponentNextID and esComponentList from directly under the root; if either is
        /// missing, the field is null and AddComponentNodeToComponentListNode or GetComponentNextID
        /// will fail.
        /// </summary>
        private void InitComponentInfoXMLMembers()
        {
            XmlElement componentInfoRoot = m_ComponentInfoXmlDocument.DocumentElement;
            m_ComponentNextIDNode = componentInfoRoot.SelectSingleNode("ComponentNextID");
            m_esComponentListNode = componentInfoRoot.SelectSingleNode("esComponentList");
        }

        /// <summary>
        /// Absolute paths from the document, so the root element must be esDataList; any missing
        /// element leaves its field null, and only the bounding box node is created lazily later.
        /// </summary>
        private void InitDetailInfoXMLMembers()
        {
            m_NextIDNode = m_DetailInfoXmlDocument.SelectSingleNode("esDataList/NextId");
            m_LocalBoundingBoxNode = m_DetailInfoXmlDocument.SelectSingleNode("esDataList/LocalBoundingBox");
            m_NamedViewNode = m_DetailInfoXmlDocument.SelectSingleNode("esDataList/NamedViews");
            m_OverridesNode = m_DetailInfoXmlDocument.SelectSingleNode("esDataList/Overrides");
        }

        /// <summary>
        /// Copies the files of sourceDirName into destDirName, creating the destination if needed,
        /// and recurses into subfolders only when copySubDirs is true. CopyTo is called with
        /// overwrite false, so an existing file of the same name at the destination makes the copy
        /// throw.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            // If the source directory does not exist, throw an exception.
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory does not exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }


            // Get the file contents of the directory to copy.
            FileInfo[] files = dir.GetFiles();

            foreach (FileInfo file in files)
            {
                // Create the path to the new copy of the file.
                string temppath = Path.Combine(destDirName, file.Name);

                // Copy the file.
                file.CopyTo(temppath, false);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {

                foreach (DirectoryInfo subdir in dirs)
                {
                    // Create the subdirectory.
                    string temppath = Path.Combine(destDirName, subdir.Name);

                    // Copy the subdirectories.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Copies this object's folder under path\Objects and returns a new EsDataObject that reads
        /// the copied XML files. Only top-level files are copied, since copySubDirs is false.
        /// </summary>
        public EsDataObject Clone(string path)
        {
            EsDataObject clonedEsDataObject = null;
            if (isVariant)
            {
                // For a variant, ProductInfo.xml lives in the parent file item folder, so it is
                // saved there and the variant folder is nested below it. Example: file item folder
                // "Object1" and name "VarA" give path\Objects\Object1\VarA.
                string destProductInfoXmlFile = path + "\\Objects\\" + GetFileItemObjectFolderName() + "\\ProductInfo.xml";
                string objectDestPath1 = path + @"\Objects\" + GetFileItemObjectFolderName() + "\\" + this.m_ObjectName;
                DirectoryCopy(m_ObjectPath, objectDestPath1, false);
                m_productinfoXmlDocument.Save(destProductInfoXmlFile);

                // The clone is built with loadFromXMLs true, so it reads DetailInfo.xml and
                // ComponentInfo.xml from the copied folder. Its constructor resets isVariant to
                // false, so the flag is restored on the next line.
                clonedEsDataObject = new EsDataObject(m_productinfoXmlDocument, this.m_ObjectName, objectDestPath1, true);
                clonedEsDataObject.isVariant = true;
            }
            else
            {
                // A non-variant object keeps ProductInfo.xml inside its own folder, so the folder
                // copy brings along whatever product info file is on disk.
                string objectDestPath = path + @"\Objects\" + this.m_ObjectName;
                DirectoryCopy(m_ObjectPath, objectDestPath, false);
                clonedEsDataObject = new EsDataObject(m_productinfoXmlDocument, this.m_ObjectName, objectDestPath, true);
            }

            return clonedEsDataObject;
        }

        /// <summary>
        /// Fills bodyids from GeomInfo.x_b by calling PsUtility.ReadParasolidFile in Drivers.dll,
        /// found through reflection in the application startup folder. When the geometry file is
        /// absent, bodyids is left as it was.
        /// </summary>
        public void ReadObject()
        {
            // Read geometry file and get body id ref ids
            string geomInfoFileName = GetGeomInfoFile();

            if (geomInfoFileName != null)
            {
                Assembly assembly = Assembly.LoadFile(Application.StartupPath + "\\Drivers.dll");
                if (assembly != null)
                {
                    Type theType = null;
                    theType = ApplicationDocument.GetTypeFromDocType("DRARINIX.Drivers.PsUtility", assembly);
                    if (theType != null)
                    {
                        object retval = theType.InvokeMember("ReadParasolidFile",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                System.Type.DefaultBinder, "",
                                                new object[] { geomInfoFileName });

                        // The 'as' cast means a return value that is not a SortedList leaves
                        // bodyids null, and GetPSTag then fails.
                        bodyids = retval as System.Collections.SortedList;
                    }
                }
            }
        }

        /// <summary>
        /// The first object registered for an esId wins; later calls with the same id are ignored
        /// instead of throwing.
        /// </summary>
        public void AddToEsIdDatObjectsMap(int esID, DRARINIXDataObjects dataObject)
        {
            if (!EsIdDataObjectsList.ContainsKey(esID))
            {
                EsIdDataObjectsList.Add(esID, dataObject);
            }
        }

        /// <summary>
        /// Ids of zero or below are ignored. Only the first psID recorded for a refId is kept,
        /// matching the way AddToEsIdDatObjectsMap keeps the first entry.
        /// </summary>
        public void AddBodyId(int refId, int psID)
        {
            if (refId <= 0)
                return;

            if (bodyids == null)
            {
                bodyids = new SortedList();
            }

            if (!bodyids.ContainsKey(refId))
            {
                bodyids.Add(refId, psID);
            }
        }

        /// <summary>
        /// The document reference changes and the cached nodes (NextId, bounding box, named
        /// views, overrides) are looked up again in the new document.
        /// </summary>
        internal void ReplaceDetailInfoXMLDocument(XmlDocument xmlDocument)
        {
            // A null document is ignored, so the old document and cached nodes stay in place.
            // Ensuring the two elements exist must come before the Init call that caches them.
            if (xmlDocument != null)
            {
                m_DetailInfoXmlDocument = xmlDocument;
                CreateNamedViewNode();
                CreateOverridesNode();
                InitDetailInfoXMLMembers();
            }
        }

        /// <summary>
        /// The stored file name is relative to the object folder; example "scan.xyz" with folder
        /// C:\P\Objects\Object2 gives C:\P\Objects\Object2\scan.xyz. The result is null when the
        /// esData has no point cloud element. The file may not exist.
        /// </summary>
        public string GetPointCloudFilePath(XmlNode esDataNode)
        {
            string  filePath = null;
            XmlNode pointFileNode = esDataNode.SelectSingleNode("esPointDataDetail/esPointCloudFileName");

            if (pointFileNode != null)
            {
                filePath = System.Convert.ToString(pointFileNode.InnerText);
                filePath = m_ObjectPath + "\\" + filePath;
            }

            return filePath;
        }

        /// <summary>
        /// Cuts off the last path segment for a variant; example C:\P\Objects\Object1\VarA gives
        /// C:\P\Objects\Object1. A non-variant path is returned unchanged.
        /// </summary>
        public string GetFileItemObjectFolderPath()
        {
            if(isVariant)
            {
                int lasIndex = m_ObjectPath.LastIndexOf("\\");
                string nonVariantObjFolderPath = m_ObjectPath.Substring(0, lasIndex);
                return nonVariantObjFolderPath;
            }
            return m_ObjectPath;
        }

        /// <summary>
        /// Extracts the segment after "\Objects\". That string is 9 characters long, so the start
        /// index is secLasIndex + 9 and the length runs up to the last backslash. Example:
        /// C:\Doc\Objects\Object1\VarA gives secLasIndex 6, start 15, lasIndex 22, length 7, which
        /// is "Object1". The path must contain "\Objects\Object" for this to work.
        /// </summary>
        public string GetFileItemObjectFolderName()
        {
            if(isVariant)
            {
                int lasIndex = m_ObjectPath.LastIndexOf("\\");
                int secLasIndex = m_ObjectPath.LastIndexOf("\\Objects\\Object");
                string nonVariantObjFolderName = m_ObjectPath.Substring(secLasIndex + 9 , lasIndex - secLasIndex - 9);
                return nonVariantObjFolderName;
            }
            return m_ObjectName;
        }

        /// <summary>
        /// Returns the last path segment whether or not the object is a variant; example
        /// C:\Doc\Objects\Object1\VarA gives "VarA".
        /// </summary>
        public string GetVariantFolderName()
        {
            int lasIndex = m_ObjectPath.LastIndexOf("\\");
            string variantFolderName = m_ObjectPath.Substring(lasIndex + 1, m_ObjectPath.Length - lasIndex - 1);
            return variantFolderName;
        }

        /// <summary>
        /// Folder path relative to the Objects folder: "Object1\VarA" for a variant named VarA, or
        /// just the object name otherwise. This matches the folders that Clone creates.
        /// </summary>
        public string GetObjectFolderName()
        {
            string objectFolderName = null;
            if(isVariant)
            {
                objectFolderName = GetFileItemObjectFolderName() + "\\" + m_ObjectName;
            }
            else
            {
                objectFolderName = m_ObjectName;
            }
            return objectFolderName;
        }

        /// <summary>
        /// Returns null when the node is null, has no tessellation element, or the named file is
        /// not on disk; only an existing full path is returned.
        /// </summary>
        public string GetTessellationFile(XmlNode esDataNode)
        {
            if (esDataNode != null)
            {
                XmlNode tessFileNode = esDataNode.SelectSingleNode("esTesselationDetail/esTesselationFileName");

                if (tessFileNode != null)
                {
                    string tessFileName = tessFileNode.InnerText;
                    return GetTessInfoFile(tessFileName);
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the file item folder, so a variant reads and saves the product info of its parent
        /// folder, the same place that Clone saves it.
        /// </summary>
        private string GetProductInfoXMLFile()
        {
            string fileName = GetFileItemObjectFolderPath() + @"\" + @"ProductInfo.xml";
            return fileName;
        }

        private string GetDetailInfoXmLFile()
        {
            string fileName = m_ObjectPath + @"\" + @"DetailInfo.xml";
            return fileName;
        }

        private string GetComponentInfoXmlFile()
        {
            string fileName = m_ObjectPath + @"\" + @"ComponentInfo.xml";
            return fileName;
        }

        public XmlDocument GetProductInfoXMLDocument()
        {
            if (m_productinfoXmlDocument != null)
            {
                return m_productinfoXmlDocument;
            }

            return null;
        }

        public XmlDocument GetDetailInfoXMLDocument()
        {
            if (m_DetailInfoXmlDocument != null)
            {
                return m_DetailInfoXmlDocument;
            }

            return null;
        }

        public XmlDocument GetComponentInfoXMLDocument()
        {
            if (m_ComponentInfoXmlDocument != null)
            {
                return m_ComponentInfoXmlDocument;
            }

            return null;
        }

        /// <summary>
        /// A non-null document has its cached component nodes looked up again. With null, the field
        /// is cleared but m_esComponentListNode and m_ComponentNextIDNode keep their previous
        /// values.
        /// </summary>
        internal void SetComponentInfoXMLDocument(XmlDocument compInfoDoc)
        {
            m_ComponentInfoXmlDocument = compInfoDoc;
            if (compInfoDoc != null)
            {
                InitComponentInfoXMLMembers();
            }
        }

        /// <summary>
        /// Loads the template into m_ComponentInfoXmlDocument and moves ComponentNextID and
        /// esComponentList from the product info into it. Both elements must exist in the product
        /// info and in the template, or a null reference follows.
        /// </summary>
        private void SplitProductInfoXml()
        {
            Assembly currAssem = Assembly.GetExecutingAssembly();
            String xmlComponentInfoName = GeneralUtility.GetManifestResourceName(currAssem, "ComponentInfo.xml");
            Stream strComponentInfo = currAssem.GetManifestResourceStream(xmlComponentInfoName);
            m_ComponentInfoXmlDocument.Load(strComponentInfo);


            XmlElement componentInfoRoot = m_ComponentInfoXmlDocument.DocumentElement;
            XmlElement productInfoRoot = m_productinfoXmlDocument.DocumentElement;
            XmlNode prodInfoComponentID = productInfoRoot.SelectSingleNode("ComponentNextID");
            XmlNode componentinfoComponentID = componentInfoRoot.SelectSingleNode("ComponentNextID");
            componentinfoComponentID.InnerText = prodInfoComponentID.InnerText;

            XmlNode esComponentListNode = componentInfoRoot.SelectSingleNode("esComponentList");

            XmlNode productInfoESCompList = productInfoRoot.SelectSingleNode("esComponentList");

            // ImportNode makes a deep copy owned by the component document; a node from another
            // document cannot be inserted directly.
            XmlNode newNode = m_ComponentInfoXmlDocument.ImportNode(productInfoESCompList, true);
            componentInfoRoot.ReplaceChild(newNode, esComponentListNode);

            // i.E. Remove unnecessary nodes now
            productInfoRoot.RemoveChild(prodInfoComponentID);
            // The removal only changes the in-memory product info; the next Save writes
            // ProductInfo.xml without these two elements.
            productInfoRoot.RemoveChild(productInfoESCompList);
        }

        /// <summary>
        /// Returns the full paths of the *.xyz files directly in the object folder, without
        /// searching subfolders. It returns null, not an empty array, when the folder is missing or
        /// has no such files.
        /// </summary>
        internal string[] GetPointInfoFile()
        {
            string[] ptsXYZFullName = null;

            if (Directory.Exists(m_ObjectPath))
            {
                DirectoryInfo objectDirInfo = new DirectoryInfo(m_ObjectPath);
                if (objectDirInfo != null)
                {
                    FileInfo[] ptsFileinfo = objectDirInfo.GetFiles("*.xyz");

                    if (ptsFileinfo != null & ptsFileinfo.Length > 0)
                    {
                        int totalFiles = ptsFileinfo.Length;
                        ptsXYZFullName = new string[totalFiles];

                        for (int i = 0; i < totalFiles; i++)
                        {
                            ptsXYZFullName[i] = ptsFileinfo[i].FullName;
                        }
                    }
                }
            }

            return ptsXYZFullName;
        }

        /// <summary>
        /// Resolves FileName against the object folder and returns the path only if that file
        /// exists, otherwise null.
        /// </summary>
        internal string GetTessInfoFile(string FileName)
        {
            string strEsTessPath = m_ObjectPath + @"\" + FileName;
            FileInfo fileInfoRef = new FileInfo(strEsTessPath);
            if (fileInfoRef.Exists)
            {
                return strEsTessPath;
            }
            return null;
        }

        /// <summary>
        /// The path returned here is the one SaveGeomInfoFile writes to; null means no geometry has
        /// been saved yet.
        /// </summary>
        public string GetGeomInfoFile()
        {
            string strEsTessPath = m_ObjectPath + @"\GeomInfo.x_b";
            FileInfo fileInfoRef = new FileInfo(strEsTessPath);
            if (fileInfoRef.Exists)
            {
                return strEsTessPath;
            }
            return null;
        }

        internal string GetThumbnailInfoFile()
        {
            string strEsTessPath = m_ObjectPath + @"\" + @"ThumbnailInfo.bmp";
            FileInfo fileInfoRef = new FileInfo(strEsTessPath);
            if (fileInfoRef.Exists)
            {
                return strEsTessPath;
            }
            return null;
        }

        /// <summary>
        /// Returns 0 when the component list is missing. GetComponentObjectFolderName,
        /// GetComponentObjectFileName, GetComponentVariantName, GetComponentExcludeStatus and
        /// GetComponentNode expect an index below this count.
        /// </summary>
        public int GetComponentCount()
        {
            XmlNode esComponentListNode = m_ComponentInfoXmlDocument.SelectSingleNode("esObject/esComponentList");

            if (esComponentListNode != null)
            {
                XmlNodeList esComponentNodes = esComponentListNode.SelectNodes("esComponent");

                if (esComponentNodes != null)
                {
                    return esComponentNodes.Count;
                }
            }

            return 0;
        }

        /// <summary>
        /// Joins the esDataLocation and VariantLocation attributes of the indexed component.
        /// Example: "Object3" and "V1" give "Object3\V1"; a missing or empty VariantLocation gives
        /// "Object3". If esDataLocation is missing, the result is null or starts with a backslash.
        /// </summary>
        public string GetComponentObjectFolderName(int ComponentIndex)
        {
            string objectsFolderName = null;
            string variantFolderName = null;
            XmlNode esComponentListNode = m_ComponentInfoXmlDocument.SelectSingleNode("esObject/esComponentList");
            if (esComponentListNode != null)
            {
                XmlNodeList esComponentNodes = esComponentListNode.SelectNodes("esComponent");

                if (esComponentNodes != null)
                {
                    XmlAttributeCollection esComponentNodeAttributesCollection = esComponentNodes[ComponentIndex].Attributes;
                    XmlAttribute esDataLocationAttr = esComponentNodeAttributesCollection["esDataLocation"];
                    if (esDataLocationAttr != null)
                    {
                        objectsFolderName = esDataLocationAttr.Value;
                    }

                    XmlAttribute variantLocationAttr = esComponentNodeAttributesCollection["VariantLocation"];
                    if (variantLocationAttr != null)
                    {
                        variantFolderName = variantLocationAttr.Value;
                    }
                }
            }
            string finalFolderName = null;
            if (string.IsNullOrEmpty(variantFolderName))
            {
                finalFolderName = objectsFolderName;
            }
            else
            {
                finalFolderName = objectsFolderName + "\\" + variantFolderName;
            }

            return finalFolderName;
        }

        /// <summary>
        /// Returns the component's esName attribute, or null if the list or attribute is missing.
        /// </summary>
        public string GetComponentObjectFileName(int ComponentIndex)
        {
            XmlNode esComponentListNode = m_ComponentInfoXmlDocument.SelectSingleNode("esObject/esComponentList");
            if (esComponentListNode != null)
            {
                XmlNodeList esComponentNodes = esComponentListNode.SelectNodes("esComponent");

                if (esComponentNodes != null)
                {
                    XmlAttributeCollection esComponentNodeAttributesCollection = esComponentNodes[ComponentIndex].Attributes;
                    XmlAttribute esDataLocationAttr = esComponentNodeAttributesCollection["esName"];
                    if (esDataLocationAttr != null)
                    {
                        return esDataLocationAttr.Value;
                    }
                }
            }
            return null;
        }
        
        public string GetComponentVariantName(int ComponentIndex)
        {
            XmlNode esComponentListNode = m_ComponentInfoXmlDocument.SelectSingleNode("esObject/esComponentList");
            if (esComponentListNode != null)
            {
                XmlNodeList esComponentNodes = esComponentListNode.SelectNodes("esComponent");

                if (esComponentNodes != null)
                {
                    XmlAttributeCollection esComponentNodeAttributesCollection = esComponentNodes[ComponentIndex].Attributes;
                    XmlAttribute variantNameAttribute = esComponentNodeAttributesCollection["VariantName"];
                    if (variantNameAttribute != null)
                    {
                        return variantNameAttribute.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the text of the esExclude child element, not an attribute. Convert.ToBoolean
        /// accepts "True" or "False" in any case and throws on other text; a missing element means
        /// not excluded.
        /// </summary>
        public bool GetComponentExcludeStatus(int ComponentIndex)
        {
            XmlNode esComponentListNode = m_ComponentInfoXmlDocument.SelectSingleNode("esObject/esComponentList");
            if (esComponentListNode != null)
            {
                XmlNodeList esComponentNodes = esComponentListNode.SelectNodes("esComponent");

                XmlNode esExcludeNode = esComponentNodes[ComponentIndex].SelectSingleNode("esExclude");
                if (esExcludeNode != null)
                {
                    return System.Convert.ToBoolean(esExcludeNode.InnerText);
                }
            }
            return false;
        }

        /// <summary>
        /// Use this func ONLY when component instance has a different name 
        /// replacing the orginal database entity part name in product info and for open file operation
        /// </summary>
        /// <returns></returns>
        public string GetComponentPartName()
        {
            // Find the product name from metadata
            XmlNode esMetadataNode = m_productinfoXmlDocument.SelectSingleNode("esObject/esMetaData");
            if (esMetadataNode != null)
            {
                return XMLUtil.GetProperty(esMetadataNode, "Name");
            }
            return null;
        }

        /// <summary>
        /// Use this func when orginal database entity part name in product info is used
        /// for open operaion and to get the along with its extension
        /// </summary>
        /// <returns></returns>
        public string GetComponentPartNameWithExtension()
        {
            // Find the product name from metadata
            XmlNode esLocationNode = m_productinfoXmlDocument.SelectSingleNode("esObject/esObjectData/esLocation");
            // Falls back to the metadata Name when the location element is missing.
            if (esLocationNode != null)
            {
                //Return the name of the file with extension
                string fileNamewithpath = esLocationNode.InnerXml;
                if (fileNamewithpath != null)
                {
                    // Path.GetFileName keeps the extension; example "C:\Parts\bolt.prt" gives
                    // "bolt.prt".
                    return Path.GetFileName(fileNamewithpath);
                }

                return GetComponentPartName();//worst case

            }
            return GetComponentPartName();//worst case
        }

        /// <summary>
        /// Leaves componentNode unchanged when the component list is missing, so callers should
        /// start it at null.
        /// </summary>
        public void GetComponentNode(int componentIndex, ref XmlNode componentNode)
        {
            XmlNode esComponentListNode = m_ComponentInfoXmlDocument.SelectSingleNode("esObject/esComponentList");
            if (esComponentListNode != null)
            {
                XmlNodeList esComponentNodes = esComponentListNode.SelectNodes("esComponent");

                componentNode = esComponentNodes[componentIndex];
            }
        }

        /// <summary>
        /// Counts the esData entries directly under the root; GetEsData takes an index in that same
        /// document order.
        /// </summary>
        public int GetEsDataCount()
        {
            XmlNodeList esDataNodes = m_DetailInfoXmlDocument.SelectNodes("esDataList/esData");

            if (esDataNodes != null)
            {
                return esDataNodes.Count;
            }

            return 0;
        }

        public void GetEsData(int i, ref XmlNode esdata)
        {
            XmlNodeList esDataNodes = m_DetailInfoXmlDocument.SelectNodes("esDataList/esData");
            esdata = esDataNodes[i];
        }

        /// <summary>
        /// Returns a single space instead of null or empty when there is no metadata or no Name
        /// property.
        /// </summary>
        public string GetEsDataName(XmlNode esdata)
        {
            string strName = " ";

            XmlNode esMetaDataNode = esdata.SelectSingleNode("esMetaData");
            if (esMetaDataNode != null)
            {
                strName = XMLUtil.GetProperty(esMetaDataNode, "Name");
                if (strName == null)
                {
                    strName = " ";
                }
            }


            return strName;
        }

        /// <summary>
        /// Returns the point cloud file name without its extension; example "scan01.xyz" gives
        /// "scan01".
        /// </summary>
        public string GetPointTag(ref XmlNode esDataNode)
        {
            XmlNode esPointsFileNode = esDataNode.SelectSingleNode("esPointDataDetail/esPointCloudFileName");
            if (esPointsFileNode != null)
            {
                string tempString = System.Convert.ToString(esPointsFileNode.InnerText);
                return Path.GetFileNameWithoutExtension(tempString);
            }
            return null;
        }

        /// <summary>
        /// Returns the tessellation file name as stored, extension included, unlike GetPointTag.
        /// </summary>
        public string GetTesselationTag(ref XmlNode esDataNode)
        {
            XmlNode esTessFileNode = esDataNode.SelectSingleNode("esTesselationDetail/esTesselationFileName");
            if (esTessFileNode != null)
            {
                return System.Convert.ToString(esTessFileNode.InnerText);
            }
            return null;
        }

        /// <summary>
        /// Parses the DataRef text as the key into bodyids, so ReadObject or AddBodyId must have
        /// registered that refId first; unboxing an absent entry fails. Returns -1 only when the
        /// esData has no DataRef.
        /// </summary>
        public int GetPSTag(XmlNode esDataNode)
        {
            XmlNode esDataRefNode = esDataNode.SelectSingleNode("DataRef");
            if (esDataRefNode != null)
            {
                int refId = System.Convert.ToInt32(esDataRefNode.InnerText);
                return (int)bodyids[refId];
            }
            return -1;
        }


        /// <summary>
        /// Writes the three documents first, then lets each registered body, lines, rendered,
        /// triangles or points object save its files into the object folder. Other node types are
        /// skipped.
        /// </summary>
        public void Save()
        {
            m_productinfoXmlDocument.Save(GetProductInfoXMLFile());
            m_DetailInfoXmlDocument.Save(GetDetailInfoXmLFile());
            m_ComponentInfoXmlDocument.Save(GetComponentInfoXmlFile());
            ArrayList psIDs = new ArrayList();
            Dictionary<int, DRARINIXDataObjects>.Enumerator iter = EsIdDataObjectsList.GetEnumerator();
            while (iter.MoveNext())
            {
                int psBodyID = -1;
                bool addToList = false;
                INodeDataObject nodeDataObj = iter.Current.Value as INodeDataObject;
                switch (nodeDataObj.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.DT_BODY:
                    case UnifiedInterop.NODETYPE.DT_LINES:
                    case UnifiedInterop.NODETYPE.DT_RENDERED:
                    case UnifiedInterop.NODETYPE.DT_TRIANGLES:
                    case UnifiedInterop.NODETYPE.DT_POINTS:
                    {
                        addToList = (nodeDataObj as IDataObject).Save(m_ObjectPath, ref psBodyID);
                    }
                    break;
                }
                // Only bodies whose Save returned true contribute a body id; they are all written
                // together into one GeomInfo.x_b.
                if(nodeDataObj.GetNodeType() == UnifiedInterop.NODETYPE.DT_BODY)
                {
                    if(addToList)
                        psIDs.Add(psBodyID);
                }
            }
            // With no body ids collected, SaveGeomInfoFile writes nothing, so an existing
            // GeomInfo.x_b is left as it is.
            SaveGeomInfoFile(psIDs);
            psIDs.Clear();
        }        

        /// <summary>
        /// The esId is converted with Convert.ToInt32 so it matches the int keys used by
        /// AddToEsIdDatObjectsMap.
        /// </summary>
        internal void RemoveDataObject(DRARINIXDataObjects dataObj)
        {
            int dataKey = System.Convert.ToInt32(dataObj.GetEsId());
            EsIdDataObjectsList.Remove(dataKey);
        }

        /// <summary>
        /// With deleteFolder true, the whole folder tree is removed and any failure returns false.
        /// With false, only top-level files are deleted, subfolders stay, and a failing File.Delete
        /// throws instead of returning false. A null path returns false.
        /// </summary>
        public bool DeleteVariantFolderAndContents(bool deleteFolder)
        {
            if (m_ObjectPath != null)
            {
                if (deleteFolder)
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
                }
                else
                {
                    string[] files = Directory.GetFiles(m_ObjectPath);
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes only the point cloud file and leaves the XML untouched. Returns true when a path
        /// was resolved, even if the file was already gone, and false when there is no point file
        /// element or the delete fails.
        /// </summary>
        public bool RemovePointIdEsDatalist(XmlNode esDataNode)
        {
            string pointCloudFileName = GetPointCloudFilePath(esDataNode);
            if (!string.IsNullOrEmpty(pointCloudFileName))
            {
                if (File.Exists(pointCloudFileName))
                {
                    try
                    {
                        File.Delete(pointCloudFileName);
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
       
        /// <summary>
        /// Same contract as RemovePointIdEsDatalist, using the tessellation file name resolved
        /// against the object folder.
        /// </summary>
        public bool RemoveTessIdEsDatalist(XmlNode esDataNode)
        {
            string tessName = GetTesselationTag(ref esDataNode);
            if (!string.IsNullOrEmpty(tessName))
            {
                string tessFile = m_ObjectPath + "\\" + tessName;
                if (File.Exists(tessFile))
                {
                    try
                    {
                        File.Delete(tessFile);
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

        /// <summary>
        /// Save the geomINfo file if any 
        /// </summary>
        private void SaveGeomInfoFile(ArrayList psIDs)
        {
            // Calls PsUtility.SavePSFile in Drivers.dll through reflection with all collected ids
            // and the GeomInfo.x_b path.
            if (psIDs.Count > 0)
            {
                Type theType = null;

                Assembly assembly = Assembly.LoadFile(Application.StartupPath + "\\Drivers.dll");
                if (assembly != null)
                {

                    theType = ApplicationDocument.GetTypeFromDocType("DRARINIX.Drivers.PsUtility", assembly);
                    if (theType != null)
                    {
                        theType.InvokeMember("SavePSFile",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                System.Type.DefaultBinder, "",
                                                new object[] { psIDs, (m_ObjectPath + @"\GeomInfo.x_b") });


                    }
                }
            }
        }

        /// <summary>
        /// Looks for a Property whose first attribute is named Name and has the value "Name", then
        /// overwrites its second attribute. Example: Property Name="Name" Value="old" becomes
        /// Value=onlyFileName. Attribute order matters, and only the first match is changed.
        /// </summary>
        public void SetComponentPartName(string onlyFileName)
        {
            // Find the product name from metadata
            XmlNode esMetadataNode = m_productinfoXmlDocument.SelectSingleNode("esObject/esMetaData");
            if (esMetadataNode != null)
            {
                XmlNodeList propNodeList = esMetadataNode.SelectNodes("Property");
                for (int i = 0; i < propNodeList.Count; i++)
                {
                    XmlNode propNode = propNodeList[i];
                    XmlAttributeCollection propAttributes = propNode.Attributes;
                    if (propAttributes[0].Name == "Name")
                    {
                        if (propAttributes[0].Value == "Name")
                        {
                            propAttributes[1].Value = onlyFileName;
                            break;
                        }
                    }
                }
            }
        }

        //can be called only in the case of new save
        //so no need to clean DetailInfo and Component Info xmls
        public void ClearData()
        {
            // After this, almost every method throws because the documents are null, so the object
            // cannot be used again.
            m_productinfoXmlDocument = null;
            m_DetailInfoXmlDocument = null;
            m_ComponentInfoXmlDocument = null;
            m_ObjectPath = null;
            m_ObjectName = null;
            m_NextIDNode = null;
            m_esComponentListNode = null;
            m_ComponentNextIDNode = null;
            m_LocalBoundingBoxNode = null;
            m_NamedViewNode = null;
            // ClearDataAlone is called while the map still exists, because it only clears a
            // non-null map.
            ClearDataAlone();
            if (bodyids != null)
            {
                bodyids.Clear();
                bodyids = null;
            }
            EsIdDataObjectsList = null;
        }

        /// <summary>
        /// Empties the esId map but keeps the XML, so a Save that follows writes the documents but
        /// no data object files.
        /// </summary>
        public void ClearDataAlone()
        {
            if (EsIdDataObjectsList != null)
                EsIdDataObjectsList.Clear();
        }

        /// <summary>
        /// The out list is assigned even when false is returned; false means no Folder entries.
        /// </summary>
        public bool GetEsFolderData(ref XmlNodeList folderXmlCollection)
        {
            folderXmlCollection = m_DetailInfoXmlDocument.SelectNodes("esDataList/FoldersCollection/Folder");
            if(folderXmlCollection == null || folderXmlCollection.Count < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing if the element exists, so calling it again never creates duplicate
        /// NamedViews elements.
        /// </summary>
        private void CreateNamedViewNode()
        {
            if(m_DetailInfoXmlDocument.SelectSingleNode("esDataList/NamedViews") != null)
            {
                return;
            }

            XmlElement detailInfoRoot = m_DetailInfoXmlDocument.DocumentElement;
            XmlElement namedViews = m_DetailInfoXmlDocument.CreateElement("NamedViews");
            detailInfoRoot.AppendChild(namedViews);
        }

        /// <summary>
        /// Advances NextId before appending; example: NextId 5 becomes 6 and the node is added as
        /// the last child of the root.
        /// </summary>
        public void AddesData(XmlNode esDatanode)
        {
            IncrementEsdataNextCount();
            XmlElement detailInfoRoot = m_DetailInfoXmlDocument.DocumentElement;
            detailInfoRoot.AppendChild(esDatanode);
        }

        internal void CreateAndAddFolderDataNode(DRARINIXTreeNode childNode, string NodeName, UnifiedInterop.ITreeNode ParentNode)
        {
            (childNode.OriginalDataObject as FolderItemObject).CreateFolderDataNode(m_DetailInfoXmlDocument, NodeName, ParentNode);
        }

        /// <summary>
        /// The current NextId becomes the new esId. Example: NextId 7 gives the data object esId 7,
        /// a new esData node is created with that id, and AddesData moves NextId to 8. When an
        /// esData with id 7 already exists, it is bound to the object and NextId is not advanced.
        /// </summary>
        internal void CreateAndAddESDataNode(DRARINIXTreeNode childNode)
        {
            int esId = GetNextID();
            AddToEsIdDatObjectsMap(esId, childNode.OriginalDataObject as DRARINIXDataObjects);
            XmlNode exstEsDataNode = null;
            if (IsDataNodeWithEsIDAlreadyAdded(ref exstEsDataNode))
            {
                //already added
                if (exstEsDataNode != null)
                {
                    (childNode.OriginalDataObject as IDataObject).SetEsDataXMLNode(exstEsDataNode);
                }
            }
            else
            {
                XmlNode esDataNode = (childNode.OriginalDataObject as IDataObject).CreateESDataNode(m_DetailInfoXmlDocument, esId);
                AddesData(esDataNode);
            } 
        }

        /// <summary>
        /// Compares NextId as a string against each esData esId attribute, so the text must match
        /// exactly ("07" does not match "7"). Stops at the first match.
        /// </summary>
        private bool IsDataNodeWithEsIDAlreadyAdded(ref XmlNode exstEsDataNode)
        {
            string strEsId = GetNextID().ToString();
            bool retVal = false;
            XmlElement detailInfoRoot = m_DetailInfoXmlDocument.DocumentElement;
            XmlNodeList xmlNodeList = detailInfoRoot.SelectNodes("esData");
            for(int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode esDataNode = xmlNodeList[i];
                string nodeEsId = null;
                XmlAttributeCollection esDataNodeAttributeCollection = esDataNode.Attributes;
                if (esDataNodeAttributeCollection != null)
                {
                    if(esDataNodeAttributeCollection["esId"] != null)
                    {
                        nodeEsId = esDataNodeAttributeCollection["esId"].Value;
                    }
                }
                if (string.Compare(strEsId, nodeEsId) == 0)
                {
                    retVal = true;
                    exstEsDataNode = esDataNode;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sets ComponentNextID to its old value plus one, then appends. compNode must have been
        /// created by the component document, or AppendChild throws. A null node changes nothing.
        /// </summary>
        public void AddComponentNodeToComponentListNode(XmlNode compNode)
        {
            if (compNode != null)
            {
                int count = GetComponentNextID()+1;
                m_ComponentNextIDNode.InnerText = count.ToString();
                m_esComponentListNode.AppendChild(compNode);
            }
        }

        /// <summary>
        /// Appends the collection to the first esData whose esId attribute equals GroupId. The
        /// inner loop stops at the first esId attribute it meets; if no esData matches, nothing is
        /// added.
        /// </summary>
        public void AddGroupNodeCollection(string GroupId, XmlNode GroupNodeCollection)
        {
            if (GroupNodeCollection != null)
            {
                XmlElement detailInfoRoot = m_DetailInfoXmlDocument.DocumentElement;
                XmlNodeList xmlNodeList = detailInfoRoot.SelectNodes("esData");
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    XmlNode esDataNode = xmlNodeList[i];
                    string nodeEsId = null;
                    XmlAttributeCollection esDataNodeAttributeCollection = esDataNode.Attributes;
                    for (int j = 0; j < esDataNodeAttributeCollection.Count; j++)
                    {
                        string currentAttribute = esDataNodeAttributeCollection[j].Name;
                        switch (currentAttribute)
                        {
                            case "esId":
                                {
                                    nodeEsId = esDataNodeAttributeCollection[j].Value;
                                }
                                break;
                        }

                        if (nodeEsId != null)
                            break;
                    }
                    if (string.Compare(GroupId, nodeEsId) == 0)
                    {
                        esDataNode.AppendChild(GroupNodeCollection);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Throws if the NextId element is missing or its text is not an integer.
        /// </summary>
        public int GetNextID()
        {
            return System.Convert.ToInt32(m_NextIDNode.InnerText);
        }

        public void SetNextID(int nextId)
        {
            m_NextIDNode.InnerText = nextId.ToString();
        }

        /// <summary>
        /// Returns the new value, which is one above the id that was current before the call.
        /// </summary>
        internal int IncrementEsdataNextCount()
        {
            int id = GetNextID() + 1;
            SetNextID(id);
            return id;
        }

        public int GetComponentNextID()
        {
            return System.Convert.ToInt32(m_ComponentNextIDNode.InnerText);
        }

        /// <summary>
        /// Expects six space-separated numbers in the order xmin xmax ymin ymax zmin zmax; example
        /// "0 10 -5 5 0 2". A missing node or empty text falls through to Initialize.
        /// </summary>
        public Box3D GetLocalBoundingBox()
        {
            Box3D localBoundingBox = new Box3D();
            if (m_LocalBoundingBoxNode != null)
            {
                string bboxvalues = m_LocalBoundingBoxNode.InnerText;
                if (!string.IsNullOrEmpty(bboxvalues))
                {
                    string[] splitvalues = bboxvalues.Split(' ');
                    localBoundingBox.xmin = System.Convert.ToDouble(splitvalues[0]);
                    localBoundingBox.xmax = System.Convert.ToDouble(splitvalues[1]);
                    localBoundingBox.ymin = System.Convert.ToDouble(splitvalues[2]);
                    localBoundingBox.ymax = System.Convert.ToDouble(splitvalues[3]);
                    localBoundingBox.zmin = System.Convert.ToDouble(splitvalues[4]);
                    localBoundingBox.zmax = System.Convert.ToDouble(splitvalues[5]);
                    return localBoundingBox;
                }
            }
            localBoundingBox.Initialize();
            return localBoundingBox;
        }

        /// <summary>
        /// Creates the element on first use, then writes the six values in the order that
        /// GetLocalBoundingBox reads them.
        /// </summary>
        public void SetLocalBoundingBox(Box3D bbox)
        {
            if(m_LocalBoundingBoxNode == null)
            {
                CreateLocalBoundingBoxNode();
            }
            StringBuilder builder = new StringBuilder();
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

            m_LocalBoundingBoxNode.InnerText = builder.ToString();
        }

        /// <summary>
        /// Passes the stored box and the entity box to GetBoundingBoxFromBoxes and stores the box
        /// it returns. When nothing is stored yet, the stored side is an initialized box.
        /// </summary>
        public void UpdateLocalBoundingBox(Box3D entityBBox)
        {
            Box3D localBBox = GetLocalBoundingBox();
            ArrayList bboxes = new ArrayList(2);
            bboxes.Add(localBBox); 
            bboxes.Add(entityBBox); 
            localBBox = MathUtil.MathUtility.GetBoundingBoxFromBoxes(ref bboxes); 
            SetLocalBoundingBox(localBBox);
        }

        /// <summary>
        /// Appends under esDataList and caches the returned node so later calls write into it.
        /// </summary>
        private void CreateLocalBoundingBoxNode()
        {
            XmlNode localBBXNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "LocalBoundingBox", "");
            XmlNode esDataNode = m_DetailInfoXmlDocument.SelectSingleNode("esDataList");
            m_LocalBoundingBoxNode = esDataNode.AppendChild(localBBXNode);
        }

        /// <summary>
        /// Leaves an empty element, which makes GetLocalBoundingBox return an initialized box;
        /// throws if the element was never created.
        /// </summary>
        public void ClearLocalBoundingBox()
        {
            m_LocalBoundingBoxNode.InnerText = "";
        }

        /// <summary>
        /// Detaches the object's esData node from the root, deletes the file that matches its type,
        /// then drops the object from the map. The node must be a direct child of the root, or
        /// RemoveChild throws. The detached node can still be read, which is why the file lookups
        /// after removal work.
        /// </summary>
        public void RemoveESDataNodeInList(DRARINIXDataObjects dataObj, UnifiedInterop.NODETYPE NodeType)
        {
            XmlNode esDataNode = null;
            dataObj.GetEsDataXMLNode(ref esDataNode);
            XmlElement detailInfoRoot = m_DetailInfoXmlDocument.DocumentElement;
            detailInfoRoot.RemoveChild(esDataNode);
            switch (NodeType)
            {                
                case UnifiedInterop.NODETYPE.DT_POINTS:
                    {

                        RemovePointIdEsDatalist(esDataNode);
                    }
                    break;

                case UnifiedInterop.NODETYPE.DT_LINES:
                case UnifiedInterop.NODETYPE.DT_RENDERED:
                case UnifiedInterop.NODETYPE.DT_TRIANGLES:
                    {                        
                        RemoveTessIdEsDatalist(esDataNode);
                    }
                    break;
                // Bodies, faces and edges own no separate file here; Save rebuilds GeomInfo.x_b
                // from the bodies that are still registered.
                case UnifiedInterop.NODETYPE.DT_BODY:
                    break;
                case UnifiedInterop.NODETYPE.DT_FACE:
                    break;
                case UnifiedInterop.NODETYPE.DT_EDGE:
                    break;
                    
            }
            RemoveDataObject(dataObj);
        }

        /// <summary>
        /// Compares by reference, so oldCompNode must be the node instance from this component
        /// document; newCompNode must belong to the same document.
        /// </summary>
        public void ReplaceComponentNodeToComponentListNode(XmlNode oldCompNode, XmlNode newCompNode)
        {
            XmlNodeList esComponentNodes = m_esComponentListNode.SelectNodes("esComponent");
            for(int i = 0; i < esComponentNodes.Count; i++)
            {
                if (oldCompNode == esComponentNodes[i])
                {
                    m_esComponentListNode.ReplaceChild(newCompNode, esComponentNodes[i]);
                }
            }
        }

        /// <summary>
        /// RemoveAll clears the children and the attributes of esComponentList; the counter is
        /// reset to "1".
        /// </summary>
        public void RemoveComponentListNode()
        {
            if (m_esComponentListNode == null)
                return;
            m_esComponentListNode.RemoveAll();
            m_ComponentNextIDNode.InnerText = "1";
        }

        /// <summary>
        /// Removes the esData entries only; NextId, NamedViews, Overrides, LocalBoundingBox and
        /// folders stay. The map is then emptied and NextId restarts at 1.
        /// </summary>
        public void RemoveEsDataListNode()
        {
            XmlElement detailInfoRoot = m_DetailInfoXmlDocument.DocumentElement;
            XmlNodeList xmlNodeList = detailInfoRoot.SelectNodes("esData");
            int count = xmlNodeList.Count;
            for (int i = 0; i < count; i++ )
            {
                detailInfoRoot.RemoveChild(xmlNodeList[i]);
            }
            ClearDataAlone();
            SetNextID(1);
        }

        /// <summary>
        /// Matches the text of each component's esComponentID child; every esComponent must have
        /// that child. Returns null when none matches.
        /// </summary>
        public XmlNode GetComponentNode(string componentId)
        {
            XmlNode compNode = null;
            XmlNodeList esComponentNodes = m_esComponentListNode.SelectNodes("esComponent");
            foreach (XmlNode node in esComponentNodes)
            {
                XmlNode esComponentIdNode = node.SelectSingleNode("esComponentID");
                if (esComponentIdNode.InnerText == componentId)
                {
                    compNode = node;
                    break;
                }
            }
            return compNode;
        }

        /// <summary>
        /// Must be set right after construction for variant folders, since Clone, Save and the path
        /// helpers depend on it.
        /// </summary>
        public bool IsAVariant
        {
            get
            {
                return isVariant;
            }
            set
            {
                isVariant = value;
            }
        }

        public bool Modified
        {
            get
            {
                return isModified;
            }
            set
            {
                isModified = value;
            }
        }

        /// <summary>
        /// Appends a View holding Name, ModelViewMatrix and a ViewportData made of CentX, CentY,
        /// CentZ and Scale, in that order. Existing names are not checked, so a duplicate name adds
        /// a second View that GetNamedViewDetails never reaches.
        /// </summary>
        public void SetNamedViewDetails(string viewName, double[] matrix, double centXValue, double centYValue, double centZValue, double scaleValue)
        {
            XmlNode nameNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "Name", null);
            XmlText nameText = m_DetailInfoXmlDocument.CreateTextNode(viewName);
            nameNode.AppendChild(nameText);

            StringBuilder builder = new StringBuilder();
            foreach (double val in matrix)
            {
                double mat = (double)val;
                // Each value is followed by a space and the trailing one is trimmed; example {1,
                // 0} gives "1 0". Values use current culture formatting.
                builder.AppendFormat("{0} ", mat);
            }
            string modelViewMat = builder.ToString();
            modelViewMat = modelViewMat.Trim();

            XmlText modelViewMatText = m_DetailInfoXmlDocument.CreateTextNode(modelViewMat);
            XmlNode matrixNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "ModelViewMatrix", null);
            matrixNode.AppendChild(modelViewMatText);

            XmlNode centXNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "CentX", null);
            centXNode.InnerText = centXValue.ToString();
            XmlNode centYNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "CentY", null);
            centYNode.InnerText = centYValue.ToString();
            XmlNode centZNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "CentZ", null);
            centZNode.InnerText = centZValue.ToString();
            XmlNode scaleNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "Scale", null);
            scaleNode.InnerText = scaleValue.ToString();

            XmlNode viewportNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "ViewportData", null);
            // GetNamedViewDetails reads these four children by position, so this order must stay
            // the same.
            viewportNode.AppendChild(centXNode);
            viewportNode.AppendChild(centYNode);
            viewportNode.AppendChild(centZNode);
            viewportNode.AppendChild(scaleNode);

            XmlNode viewNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "View", null);
            viewNode.AppendChild(nameNode);
            viewNode.AppendChild(matrixNode);
            viewNode.AppendChild(viewportNode);

            m_NamedViewNode.AppendChild(viewNode);
        }

        /// <summary>
        /// Returns null, not an empty list, when there are no views.
        /// </summary>
        public System.Collections.Generic.List<string> GetAllNamesFromNamedViews()
        {
            XmlNodeList nameNodes = m_NamedViewNode.SelectNodes("View/Name");
            System.Collections.Generic.List<string> namesList = null;
            if (nameNodes.Count > 0)
            {
                namesList = new System.Collections.Generic.List<string>(nameNodes.Count);
                foreach (XmlNode node in nameNodes)
                {
                    namesList.Add(node.InnerText);
                }
            }
            return namesList;
        }

        /// <summary>
        /// Uses the first View with the given name. The matrix is filled in place with exactly 16
        /// values, so the caller's array needs at least 16 elements. When no view matches, all ref
        /// arguments are left unchanged.
        /// </summary>
        public void GetNamedViewDetails(string viewName, ref double[] matrix, ref double centXValue, ref double centYValue, ref double centZValue, ref double scaleValue)
        {
            XmlNodeList nameNodes = m_NamedViewNode.SelectNodes("View/Name");
            XmlNode nameParentNode = null;

            foreach( XmlNode node in nameNodes)
            {
                if (node.InnerText == viewName)
                {
                    nameParentNode = node.ParentNode;
                    break;
                }
            }
            if (nameParentNode != null)
            {
                XmlNode modelViewMatNode = nameParentNode.SelectSingleNode("ModelViewMatrix");
                string modelViewMatStr = modelViewMatNode.InnerText;
                if (!string.IsNullOrEmpty(modelViewMatStr))
                {
                    string[] modelViewArray = modelViewMatStr.Split(' ');
                    for (int i = 0; i < 16; i++)
                    {
                        matrix[i] = System.Convert.ToDouble(modelViewArray[i]);
                    }
                }

                XmlNode viewportNode = nameParentNode.SelectSingleNode("ViewportData");
                double[] viewportData = new double[4];

                for (int i=0;i<4;i++)
                {
                    // Reads children 0 to 3 by position: CentX, CentY, CentZ, Scale.
                    viewportData[i] = System.Convert.ToDouble(viewportNode.ChildNodes[i].InnerText);
                }

                centXValue = viewportData[0];
                centYValue = viewportData[1];
                centZValue = viewportData[2];
                scaleValue = viewportData[3];

            }
        }

        /// <summary>
        /// Removes the first View with that name only.
        /// </summary>
        public void RemoveNamedViewDetails(string viewName)
        {
            XmlNodeList nameNodes = m_NamedViewNode.SelectNodes("View/Name");
            XmlNode nameParentNode = null;
            foreach (XmlNode node in nameNodes)
            {
                if (node.InnerText == viewName)
                {
                    nameParentNode = node.ParentNode;
                    break;
                }
            }
            if (nameParentNode != null)
            {
                m_NamedViewNode.RemoveChild(nameParentNode);
            }
        }

        private void CreateOverridesNode()
        {
            if (m_DetailInfoXmlDocument.SelectSingleNode("esDataList/Overrides") != null)
            {
                return;
            }

            XmlElement detailInfoRoot = m_DetailInfoXmlDocument.DocumentElement;
            XmlElement Overrides = m_DetailInfoXmlDocument.CreateElement("Overrides");
            detailInfoRoot.AppendChild(Overrides);
        }

        /// <summary>
        /// Counts Property elements across all ChildNode groups, not the groups themselves.
        /// Example: groups holding 2 and 1 properties give 3. GetOverrideAt indexes that same flat
        /// list.
        /// </summary>
        public int GetOverridesCount()
        {
            XmlNodeList propertyNodes = m_OverridesNode.SelectNodes("ChildNode/Property");
            if (propertyNodes == null)
                return 0;

            return propertyNodes.Count;
        }

        /// <summary>
        /// Every out parameter is given a default first, so all are assigned when the index matches
        /// nothing. The unit is always UNIT_NONE because no unit is stored.
        /// </summary>
        public void GetOverrideAt(int Index_in, out string PathId, out string DataId, out UnifiedInterop.PROPERTY OverridePropertyType_out, out string OverridePropertyValue_out, out UnifiedInterop.UNITS OverridePropertyValueUnit_out, out UnifiedInterop.VALUE_TYPE OverridePropertyValuesType_out)
        {
            PathId = string.Empty;
            DataId = string.Empty;
            OverridePropertyType_out = UnifiedInterop.PROPERTY.PROP_NONE;
            OverridePropertyValue_out = null;
            OverridePropertyValueUnit_out = UnifiedInterop.UNITS.UNIT_NONE;
            OverridePropertyValuesType_out = UnifiedInterop.VALUE_TYPE.TYPE_NONE;

            XmlNodeList propertyNodes = m_OverridesNode.SelectNodes("ChildNode/Property");
            // XmlNodeList returns null for an index past the end, which leaves the defaults in
            // place.
            XmlNode overridenPropertyNode = propertyNodes[Index_in];

            if (overridenPropertyNode != null)
            {
                PathId = overridenPropertyNode.ParentNode.Attributes["PathID"].Value;
                DataId = overridenPropertyNode.ParentNode.Attributes["DataID"].Value;
                OverridePropertyType_out = DRARINIXTreeNode.PROPERTY_STR.GetPropertyEnumFromStr(overridenPropertyNode.Attributes["Name"].Value);
                OverridePropertyValue_out = overridenPropertyNode.Attributes["Value"].Value;
                OverridePropertyValuesType_out = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(overridenPropertyNode.Attributes["VALUE_TYPE"].Value);
            }
        }

        /// <summary>
        /// Every ChildNode must carry both PathID and DataID attributes; returns the first group
        /// matching both, or null.
        /// </summary>
        private XmlNode GetOverridenNodeAtGivenPathIdAndDataId(string PathID, string DataID)
        {
            XmlNodeList childNodes = m_OverridesNode.SelectNodes("ChildNode");
            XmlNode overridenNodeAtGivenPathIdAndDataId = null;

            foreach (XmlNode node in childNodes)
            {
                XmlAttribute pathIdAttrib = node.Attributes["PathID"];
                XmlAttribute dataIdAttrib = node.Attributes["DataID"];

                if (pathIdAttrib.Value == PathID && dataIdAttrib.Value == DataID)
                {
                    overridenNodeAtGivenPathIdAndDataId = node;
                    break;
                }
            }

            return overridenNodeAtGivenPathIdAndDataId;
        }

        /// <summary>
        /// Finds or creates the ChildNode group for the PathID and DataID pair, then finds or
        /// creates the Property named after the property type. An existing property only has its
        /// Value replaced; its VALUE_TYPE stays as first written.
        /// </summary>
        internal void AddToOverriddenPropCollection(string PathID, string DataID, UnifiedInterop.PROPERTY OverriddenProperty, string PropertyValue, UnifiedInterop.VALUE_TYPE valueType)
        {
            XmlNode overridenNodeAtGivenPathIdAndDataId = GetOverridenNodeAtGivenPathIdAndDataId(PathID, DataID);
            if (overridenNodeAtGivenPathIdAndDataId == null)
            {
                overridenNodeAtGivenPathIdAndDataId = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "ChildNode", "");
                XmlAttribute pathIdAttribute = m_DetailInfoXmlDocument.CreateAttribute("PathID");
                pathIdAttribute.Value = PathID;
                XmlAttribute dataIdAttribute = m_DetailInfoXmlDocument.CreateAttribute("DataID");
                dataIdAttribute.Value = DataID;

                overridenNodeAtGivenPathIdAndDataId.Attributes.Append(pathIdAttribute);
                overridenNodeAtGivenPathIdAndDataId.Attributes.Append(dataIdAttribute);

                m_OverridesNode.AppendChild(overridenNodeAtGivenPathIdAndDataId);
            }

            string overridePropTypeStr = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(OverriddenProperty);
            XmlNodeList propertyNodes = overridenNodeAtGivenPathIdAndDataId.SelectNodes("Property");
            string overridePropertyQuery = "Property[@Name='" + overridePropTypeStr + "']";
            XmlNode overridenPropertyNode = overridenNodeAtGivenPathIdAndDataId.SelectSingleNode(overridePropertyQuery);
            if (overridenPropertyNode == null)
            {
                overridenPropertyNode = m_DetailInfoXmlDocument.CreateNode(XmlNodeType.Element, "Property", "");
                XmlAttribute propertyName = m_DetailInfoXmlDocument.CreateAttribute("Name");
                propertyName.Value = overridePropTypeStr;
                XmlAttribute propertyValue = m_DetailInfoXmlDocument.CreateAttribute("Value");
                propertyValue.Value = PropertyValue;
                XmlAttribute propValueType = m_DetailInfoXmlDocument.CreateAttribute("VALUE_TYPE");
                propValueType.Value = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueTypeAsString(valueType);

                overridenPropertyNode.Attributes.Append(propertyName);
                overridenPropertyNode.Attributes.Append(propertyValue);
                overridenPropertyNode.Attributes.Append(propValueType);

                overridenNodeAtGivenPathIdAndDataId.AppendChild(overridenPropertyNode);
            }
            else
            {
                overridenPropertyNode.Attributes["Value"].Value = PropertyValue;
            }
        }

        /// <summary>
        /// Removes the named property and then drops its ChildNode group once it is empty, so no
        /// empty groups are left behind. Nothing happens if the group does not exist.
        /// </summary>
        internal void RemoveOverriddenPropFromOverridenCollection(string PathID, string DataID, UnifiedInterop.PROPERTY OverriddenProperty)
        {
            XmlNode overridenNodeAtGivenPathIdAndDataId = GetOverridenNodeAtGivenPathIdAndDataId(PathID, DataID);

            if (overridenNodeAtGivenPathIdAndDataId != null)
            {
                string overridePropTypeStr = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(OverriddenProperty);
                XmlNodeList propertyNodes = overridenNodeAtGivenPathIdAndDataId.SelectNodes("Property");
                string overridePropertyQuery = "Property[@Name='" + overridePropTypeStr + "']";
                XmlNode overridenPropertyNode = overridenNodeAtGivenPathIdAndDataId.SelectSingleNode(overridePropertyQuery);
                if (overridenPropertyNode != null)
                {
                    overridenNodeAtGivenPathIdAndDataId.RemoveChild(overridenPropertyNode);
                }

                propertyNodes = overridenNodeAtGivenPathIdAndDataId.SelectNodes("Property");
                if (propertyNodes.Count == 0)
                {
                    m_OverridesNode.RemoveChild(overridenNodeAtGivenPathIdAndDataId);
                }
            }
        }
    }
}
