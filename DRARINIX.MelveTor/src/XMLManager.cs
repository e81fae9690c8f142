/*
 * Keeps a project's working folder of XML files and its registered data objects. The constructor
 * fixes or creates the folder. LoadBasicXmls must run before anything that reads XML: it writes
 * default Startup, Schema, Attach and FileAndObjectFolderMap files from embedded resources when
 * missing, loads all four, and caches the Startup/LastId node. Edits then change only the
 * in-memory documents until SaveProject, SaveXmlFiles or SaveFileAndObjectFolderMapXMLFile writes
 * them. ClearData releases everything and deletes the folder, leaving the instance unusable.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using DRARINIX.MelveTor;

namespace DRARINIX.MelveTor
{
    public class XMLManager
    {
        /// <summary>
        /// Root folder for all four XML files, the Attach subfolder and the Objects subfolder.
        /// </summary>
        private string m_DocumentFolder; //current file folder
        private XmlDocument m_startupxmldocument;
        private XmlDocument m_schemaxmldocument;
        private XmlDocument m_attachxmlDocument;
        private XmlDocument m_fileandobjectfoldermapxmldocument;

        /// <summary>
        /// Registered data objects keyed by object folder name.
        /// </summary>
        private Dictionary<string, EsDataObject> m_esObjects;
        /// <summary>
        /// Cached Startup/LastId node read and written by the object index methods. It is only set
        /// once LoadBasicXmls has run.
        /// </summary>
        private XmlNode nextObjectIndexNode;
        /// <summary>
        /// Constructor
        /// </summary>
        public XMLManager(String strStartupPath)
        {
            // If the folder had to be created, the path is replaced by the full path reported by
            // DirectoryInfo.
            this.m_DocumentFolder = GeneralUtility.GetStartUpPath(strStartupPath);
            DirectoryInfo dirinfo = null;
            if (!Directory.Exists(this.m_DocumentFolder))
            {
                dirinfo = Directory.CreateDirectory(this.m_DocumentFolder);
                this.m_DocumentFolder = dirinfo.FullName;
            }
            m_esObjects = new Dictionary<string, EsDataObject>();
            
            // The documents start empty and stay empty until LoadBasicXmls loads them.
            m_startupxmldocument = new XmlDocument();
            m_schemaxmldocument = new XmlDocument();
            m_attachxmlDocument = new XmlDocument();
            m_fileandobjectfoldermapxmldocument = new XmlDocument(); ;
        }
        public void LoadBasicXmls()
        {
            // Must come first, because XmlDocument.Load throws when a file is absent; this
            // guarantees all four files exist.
            SaveBasicXmlsToTemp();
            m_startupxmldocument.Load(GetStartUpXMLFile());
            m_schemaxmldocument.Load(GetSchemaXMLFile());
            m_attachxmlDocument.Load(GetAttachmentXMLFile());
            m_fileandobjectfoldermapxmldocument.Load(GetFileAndObjectFolderMapXMLFile());
            // Caches LastId only after Startup.xml is loaded, since the node must come from the
            // loaded document.
            InitStartUpXMLMembers();
        }
        public string GetDocumentFolderPath()
        {
            return this.m_DocumentFolder;
        }

        public void AddESDataObject(EsDataObject newobject)
        {
            string folderName = newobject.GetObjectFolderName();
            // A second object with the same folder name is ignored and the first registration is
            // kept; use ReplaceESDataObject to overwrite.
            if (!m_esObjects.ContainsKey(folderName))
            {
                m_esObjects.Add(folderName, newobject);
            }
        }
        public void RemoveESDataObject(string folderName)
        {
            if (m_esObjects.ContainsKey(folderName))
            {
                m_esObjects.Remove(folderName);
            }
        }
        /// <summary>
        /// Overwrites the entry under that folder name, or adds it when absent, so it never throws
        /// on duplicates.
        /// </summary>
        public void ReplaceESDataObject(string foldername, EsDataObject newobject)
        {
            if(m_esObjects.ContainsKey(foldername))
            {
                m_esObjects[foldername] = newobject;
            }
            else
            {
                m_esObjects.Add(foldername, newobject);
            }
        }
        private string GetStartUpXMLFile()
        {
            // Paths are joined with a literal backslash, so these file names assume Windows
            // separators.
            return this.m_DocumentFolder + @"\Startup.xml";
        }
        private string GetSchemaXMLFile()
        {
            return this.m_DocumentFolder + @"\Schema.xml";
        }

        private string GetAttachmentXMLFile()
        {
            return this.m_DocumentFolder + @"\Attach\Attach.xml";
        }

        private string GetFileAndObjectFolderMapXMLFile()
        {
            return this.m_DocumentFolder + @"\FileAndObjectFolderMap.xml";
        }

        private string GetAttachmentDirectory()
        {
            return Path.Combine(this.m_DocumentFolder, "Attach");
        }

        /// <summary>
        /// Reads LastId under the startup document's root without changing it.
        /// GetIncrementObjectIndexCount is the method that advances it.
        /// </summary>
        internal int GetNextObjectId()
        {
            XmlElement root = this.m_startupxmldocument.DocumentElement;
            XmlNode nextIDNode = root.SelectSingleNode("LastId");
            int nextID = Convert.ToInt32(nextIDNode.InnerText);
            return nextID;
        }

        /// <summary>
        /// Each default is written only when its file is missing, so files already in the folder
        /// are kept untouched.
        /// </summary>
        private void SaveBasicXmlsToTemp()
        {
            String startupfilename = GetStartUpXMLFile();
            String schemafilename = GetSchemaXMLFile();
            Assembly myExecutingAssembly = Assembly.GetExecutingAssembly();
            string resourceName;
            XmlDocument doc;
            if (!File.Exists(startupfilename))
            {
                resourceName = GeneralUtility.GetManifestResourceName(myExecutingAssembly, "Startup.xml");
                doc = GeneralUtility.GetXMLDocument(myExecutingAssembly, resourceName);
                if (doc != null)
                {
                    doc.Save(startupfilename);
                }
            }

            if (!File.Exists(schemafilename))
            {
                // A fresh schema gets the application name, build number, format versions and
                // modeler version stamped in before saving. GetES3DMajorFormatVersion later reads
                // the major version back.
                resourceName = GeneralUtility.GetManifestResourceName(myExecutingAssembly, "Schema.xml");
                doc = GeneralUtility.GetXMLDocument(myExecutingAssembly, resourceName);
                XmlElement root = doc.DocumentElement;
                XmlNode appNameNode = root.SelectSingleNode("Application/Name");
                appNameNode.InnerText = "EnSuite";

                XmlNode buildnoNode = root.SelectSingleNode("Application/BuildNo");
                buildnoNode.InnerText = "20090320";

                XmlNode formatMajorVerNode = root.SelectSingleNode("FormatVersion/Major");
                formatMajorVerNode.InnerXml = GeneralUtility.m_MajorFormatVersion.ToString();
                XmlNode formatMinorVerNode = root.SelectSingleNode("FormatVersion/Minor");
                formatMinorVerNode.InnerXml = GeneralUtility.m_MinorFormatVersion.ToString();
                XmlNode appVerNameNode = root.SelectSingleNode("ModelerVersion/Name");
                appVerNameNode.InnerXml = GeneralUtility.m_ModelerVersionName;
                XmlNode appVersionNode = root.SelectSingleNode("ModelerVersion/Version");
                appVersionNode.InnerXml = GeneralUtility.m_ModelerVersion.ToString();

                doc.Save(this.m_DocumentFolder + @"\Schema.xml");

                if (doc != null)
                {
                    doc.Save(schemafilename);
                }
            }

            String attachxmlfilename = GetAttachmentXMLFile();
            if (!File.Exists(attachxmlfilename))
            {
                resourceName = GeneralUtility.GetManifestResourceName(myExecutingAssembly, "Attach.xml");
                doc = GeneralUtility.GetXMLDocument(myExecutingAssembly, resourceName);
                // The Attach subfolder is created first, since saving into a directory that does
                // not exist fails.
                Directory.CreateDirectory(this.GetAttachmentDirectory());
                if (doc != null)
                {
                    doc.Save(attachxmlfilename);
                }
            }

            
            String fileandobjectfoldermapxmlfilename = GetFileAndObjectFolderMapXMLFile();
            if (!File.Exists(fileandobjectfoldermapxmlfilename))
            {
                resourceName = GeneralUtility.GetManifestResourceName(myExecutingAssembly, "FileAndObjectFolderMap.xml");
                doc = GeneralUtility.GetXMLDocument(myExecutingAssembly, resourceName);
                if (doc != null)
                {
                    doc.Save(fileandobjectfoldermapxmlfilename);
                }
            }

        }
        internal XmlDocument GetStartupXmlDocument()
        {
            return this.m_startupxmldocument;
        }

        public XmlDocument GetSchemaXmlDocument()
        {
            return this.m_schemaxmldocument;
        }
        public void GetStartUpObject(ref EsDataObject esobject, ref String StartupVar)
        {
            // The StartupObject text is tried as a registry key first.
            XmlNode startObjectNode = this.m_startupxmldocument.SelectSingleNode("Startup/StartupObject");

            GetEsObject(startObjectNode.InnerText, ref esobject);
            if (esobject == null)
            {
                // Fallback key: the full path "<folder>\Objects\<text>". The indexer throws
                // KeyNotFoundException if this key is absent too.
                String fullPath = this.m_DocumentFolder + @"\Objects\" + startObjectNode.InnerText;
                esobject = this.m_esObjects[fullPath];
            }
            XmlNode mainVar = this.m_startupxmldocument.SelectSingleNode("Startup/StartupVariant");
            // StartupVariant is optional; without it the startup object's own component part name
            // with extension is used.
            if (mainVar == null)
            {
                StartupVar = esobject.GetComponentPartNameWithExtension();
            }
            else
            {
                StartupVar = mainVar.InnerText;
            }
        }
        /// <summary>
        /// Sets the ref result to null when no object is registered under that folder name, so
        /// callers test for null instead of catching.
        /// </summary>
        public void GetEsObject(string objectFoldername, ref EsDataObject esobject)
        {
            if(m_esObjects.ContainsKey(objectFoldername))
            {
                esobject = m_esObjects[objectFoldername];
            }
            else
            {
                esobject = null;
            }
        }

        public void SaveProject()
        {
            // Each registered object writes its own data before the project XML files are saved.
            Dictionary<string, EsDataObject>.Enumerator enumerator = this.m_esObjects.GetEnumerator();
            while (enumerator.MoveNext())
            {
                EsDataObject esObj = enumerator.Current.Value;
                esObj.Save();
            }
            

            //Save Startup XML
            this.m_startupxmldocument.Save(GetStartUpXMLFile());
            
            //Save Schema XML
            this.m_schemaxmldocument.Save(GetSchemaXMLFile());
            
            //Save Attachment
            this.m_attachxmlDocument.Save(GetAttachmentXMLFile());

            //Save File and objectfolder map
            SaveFileAndObjectFolderMapXMLFile();
        }

        /// <summary>
        /// Unlike SaveProject, this writes neither the data objects nor the folder map file.
        /// </summary>
        public void SaveXmlFiles()
        {
            //Save Startup XML
            this.m_startupxmldocument.Save(GetStartUpXMLFile());

            //Save Schema XML
            this.m_schemaxmldocument.Save(GetSchemaXMLFile());

            //Save Attachment
            this.m_attachxmlDocument.Save(GetAttachmentXMLFile());
        }


        /// <summary>
        /// Copies into the Attach folder without replacing an existing attachment, adding a numeric
        /// suffix until the name is free. Example: "report.pdf" becomes "report_1.pdf" if
        /// "report.pdf" exists, then "report_2.pdf", and so on. Returns the full target path.
        /// </summary>
        private string CopyAttachFile(string sourceFile)
        {
            string targetDirectory = this.GetAttachmentDirectory() + Path.DirectorySeparatorChar; //target file path
           
            String sFileName = Path.GetFileNameWithoutExtension(sourceFile);
            String sFileExt = Path.GetExtension(sourceFile);
            string targetFile = targetDirectory + sFileName + sFileExt;
            
            int count = 0;

            //Check for File Existence
            while(File.Exists(targetFile))
            {
                count = count + 1; //next count    
                targetFile = targetDirectory + sFileName;
                targetFile = targetFile + "_" + count.ToString(); 
                targetFile = targetFile + sFileExt;
            }
           // The loop already guarantees the target does not exist, so the overwrite flag only
           // matters if a file appears in between.
           File.Copy(sourceFile, targetFile, true); //true- to override

            return targetFile;
        }

        /// <summary>
        /// Add Attachment
        /// </summary>
        /// <param name="sourceFile"></param>
        public string AddAttachFile(String sourceFile)
        {
            //Copy It to Exchange Data Folder
            string CopiedFilename = this.CopyAttachFile(sourceFile);

            //Make Attach File Entry in XML Also
            // /<Attachments><AttachedFiles> 
            //      <LastID></LastID>
            //      <AttachFile Name = "Attach" Value = ""/> 
            // </AttachedFiles></Attachments>
            XmlNode attachedFilesNode = this.m_attachxmlDocument.SelectSingleNode("Attachments/AttachedFiles");
            // The file is copied even when the AttachedFiles node is missing; it then gets no XML
            // entry.
            if (attachedFilesNode != null)
            {
                XmlNode newAttachFileNode = this.m_attachxmlDocument.CreateNode(XmlNodeType.Element, "AttachFile", null);
                if (newAttachFileNode != null)
                {
                    Int32 lastId = this.GetAttachmentLastID();
                    string fileExtenstion = Path.GetExtension(CopiedFilename);
                    XmlAttribute nameAttrib = this.m_attachxmlDocument.CreateAttribute("Name");
                    // Name is a sequential label and Value the real copied file name. Example:
                    // LastID 4 and copy "report_1.pdf" give Name "Attach5.pdf" and Value
                    // "report_1.pdf", and LastID becomes 5.
                    nameAttrib.Value = "Attach" + (lastId + 1) + fileExtenstion;
                    XmlAttribute valueAttrib = this.m_attachxmlDocument.CreateAttribute("Value");
                    valueAttrib.Value = Path.GetFileName(CopiedFilename);
                    newAttachFileNode.Attributes.Append(nameAttrib);
                    newAttachFileNode.Attributes.Append(valueAttrib);

                    this.SetAttachmentLastID(lastId + 1);
                    attachedFilesNode.AppendChild(newAttachFileNode);
                }
            }

            return CopiedFilename;
           
        }
        /// <summary>
        /// Remove Attachment
        /// </summary>
        /// <param name="FileName"></param>
        public void RemoveAttachFile(String FileName) //From Attach Folder Only
        {
            //Remove Physical Attach File
            XmlNode attachNode = this.m_attachxmlDocument.SelectSingleNode("Attachments/AttachedFiles");
            if (attachNode != null)
            {
                XmlNodeList attachedFileList = attachNode.SelectNodes("AttachFile");

                // Entries are matched by file name only, compared case-sensitively with the stored
                // Value.
                string shortFileName = Path.GetFileName(FileName);
                foreach (XmlNode node in attachedFileList)
                {
                    string filename = node.Attributes["Value"].Value;
                    if (string.Compare(filename, shortFileName) == 0)
                    {
                        // Removing a child invalidates the live node list, so the loop stops right
                        // after the first match. The file is deleted only when an entry matched.
                        attachNode.RemoveChild(node);
                        File.Delete(FileName);
                        break;
                    }
                }
            }    
        }

        /// <summary>
        /// Sets the Last Id
        /// </summary>
        private void SetAttachmentLastID(Int32 lastID)
        {
            XmlNode ndLastID = this.m_attachxmlDocument.SelectSingleNode("Attachments/AttachedFiles/LastID");
            // A missing LastID node makes this a no-op, so the counter is then not stored.
            if (ndLastID != null)
            {
                ndLastID.InnerText = lastID.ToString(); 
            }
            
        }

        /// <summary>
        /// Gets the Last ID
        /// </summary>
        /// <returns></returns>
        private Int32 GetAttachmentLastID()
        {
            //attach/attachedfile
            XmlNode ndLastID = this.m_attachxmlDocument.SelectSingleNode("Attachments/AttachedFiles/LastID");
            // A missing node or empty text counts as 0, so the first attachment gets number 1.
            // Non-numeric text throws FormatException.
            if (ndLastID != null)
            {

                if (ndLastID.InnerText != null)
                {
                    if (ndLastID.InnerText.Length > 0)
                    {
                        return Convert.ToInt32(ndLastID.InnerText);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Returns null, not an empty list, when there are no attachments, so callers must check
        /// for null.
        /// </summary>
        public List<String> GetAttachFilesWithFullPath()
        {
            XmlNodeList attachfileNodes = m_attachxmlDocument.SelectNodes("Attachments/AttachedFiles/AttachFile");
            int nodecount = attachfileNodes.Count;
            if (nodecount == 0)
            {
                return null;
            }


            string attachmentFolder = this.GetAttachmentDirectory();
            List<String> attachedFileList = new List<string>(nodecount);
            String filename;
            String fullFilePath;
            foreach (XmlNode attachfileNode in attachfileNodes)
            {
                filename = attachfileNode.Attributes["Value"].Value;
                // Stored Values are bare file names, resolved against the Attach folder here.
                fullFilePath = Path.Combine(attachmentFolder, filename);
                attachedFileList.Add(fullFilePath);
            }
            return attachedFileList;
        }


       
      
        /// <summary>
        /// Appends a File entry with only Path and Folder and no duplicate check.
        /// AddFileItemObjectInfoToXML instead replaces an entry with the same Path and adds the
        /// ObjectName, IsMissing and Variant data.
        /// </summary>
        public void AddFileAndObjectFolder(String fileName, String objectFolderName)
        {
            XmlNode root = this.m_fileandobjectfoldermapxmldocument.SelectSingleNode("FileAndObjectFolderMap");
            if (root != null)
            {
                XmlElement element = this.m_fileandobjectfoldermapxmldocument.CreateElement("File");
                XmlAttribute pathAttribute = element.SetAttributeNode("Path", "");
                pathAttribute.InnerText = fileName;
                XmlAttribute folderAttribute = element.SetAttributeNode("Folder", "");
                folderAttribute.InnerText = objectFolderName;
                root.AppendChild(element);
            }
        }

        /// <summary>
        /// Clears the Data
        /// </summary>
        public void ClearData()
        {
            // Every document and the object registry become null, so any later call that touches
            // them throws; the instance cannot be reloaded.
            this.m_startupxmldocument = null;
            this.m_schemaxmldocument = null;
            this.m_attachxmlDocument = null;
            this.m_fileandobjectfoldermapxmldocument = null;
            this.nextObjectIndexNode = null;
            // Each object's own data is cleared before the folder holding its files is deleted.
            ClearEsDataObjects();
            DeleteDocumentFolder();
        }
        
        private void ClearEsDataObjects()
        {
            if (this.m_esObjects.Count > 0)
            {
                Dictionary<string, EsDataObject>.Enumerator enumerator = this.m_esObjects.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    EsDataObject esObject = enumerator.Current.Value;
                    esObject.ClearData();
                }
                this.m_esObjects.Clear();
            }
            this.m_esObjects = null;
        }

        private void DeleteDocumentFolder()
        {
            if (!String.IsNullOrEmpty(this.m_DocumentFolder))
            {
                DirectoryInfo folderInfo = new DirectoryInfo(this.m_DocumentFolder);
                if (folderInfo.Exists)
                {
                    try
                    {
                        // Recursive delete. Any exception is swallowed, so a locked file can leave
                        // the folder in place while m_DocumentFolder is still set to null.
                        folderInfo.Delete(true);
                    }
                    catch
                    {
                    }
                }
            }
            this.m_DocumentFolder = null;
        }
        public string GetES3DMajorFormatVersion()
        {

            // Reads the major version that SaveBasicXmlsToTemp stamps into a new schema; a schema
            // without this node makes InnerText throw.
            XmlNode XmlVMajorVersionNode = m_schemaxmldocument.SelectSingleNode("Schema/FormatVersion/Major");
                     
            return XmlVMajorVersionNode.InnerText;
        }

        #region TrackingMemberwWise changes in Startup.xml
        private void InitStartUpXMLMembers()
        {
            // Cached once per load, so the index methods read and write this node directly instead
            // of searching each time.
            nextObjectIndexNode = m_startupxmldocument.SelectSingleNode("Startup/LastId");

        }
        /// <summary>
        /// Increments the Object Index
        /// </summary>
        public int GetIncrementObjectIndexCount()
        {
            // Post-increment: returns the current value and stores the next one. Example: LastId 7
            // returns 7 and leaves 8. The change reaches disk only when the startup XML is saved.
            int currentCount = Convert.ToInt32(nextObjectIndexNode.InnerXml);
            SetObjectIndexCount(currentCount + 1);
            return currentCount;
        }

        /// <summary>
        /// Gets the Object Index
        /// </summary>
        public int GetObjectIndexCount()
        {
            int currentCount = Convert.ToInt32(nextObjectIndexNode.InnerXml);
            return currentCount;
        }

        /// <summary>
        /// Sets the Object Index
        /// </summary>
        /// <param name="IndexValue"></param>
        public void SetObjectIndexCount(int IndexValue)
        {
            // InnerXml is set to plain digits, so no markup is introduced.
            nextObjectIndexNode.InnerXml = IndexValue.ToString();
        }

        public void AddFileItemObjectInfoToXML(FileItemObject fOBJ)
        {
            // Does nothing if the map document has no FileAndObjectFolderMap root.
            XmlNode root = m_fileandobjectfoldermapxmldocument.SelectSingleNode("FileAndObjectFolderMap");
            if (root == null)
                return;
            string fileName = fOBJ.GetLocation();
            
            //first find the file node if already present
            XmlNode fileNode = GetExisitingFileNodeFromFileAndObjectXML(fileName);


            //now Add the file node back
            XmlElement file = m_fileandobjectfoldermapxmldocument.CreateElement("File");
            file.SetAttribute("Path", fileName);
            file.SetAttribute("Folder", fOBJ.GetObjectFolderName());
            file.SetAttribute("ObjectName", fOBJ.OBJECTNAME);
            // IsMissing is "true" only when IsFileMissing returns -1; any other return value
            // counts as present.
            String ismissing = fOBJ.IsFileMissing() == -1 ? "true" : "false";
            file.SetAttribute("IsMissing", ismissing);

            //iterate through file chield nodes
            foreach (KeyValuePair<String, DesignVariant> keyValuePair in fOBJ.m_DesignVariants)
            {
                // Design variants are keyed by variant folder, which is stored as the Variant
                // element's Folder attribute.
                String variantFolder = keyValuePair.Key;

                DesignVariant  variant = keyValuePair.Value;
                string varname = variant.GetVariantName();
                // A variant counts as processed when a processed file node exists under its name.
                FileItemNode tessNode = fOBJ.GetProcessedFileNode(varname);
                string isTessInserted = "false";
                if (tessNode != null)
                {
                    isTessInserted = "true";
                }

               XmlElement variantElement = m_fileandobjectfoldermapxmldocument.CreateElement("Variant");
               variantElement.SetAttribute("Name", varname);
               variantElement.SetAttribute("Folder", variantFolder);
               variantElement.SetAttribute("IsProcessed", isTessInserted);
               ismissing = variant.Missing ? "true" : "false";
               variantElement.SetAttribute("IsMissing", ismissing);
               file.AppendChild(variantElement);
            }

            // Replacing rather than appending keeps one File element per path, refreshed with
            // current attributes and variants.
            if (fileNode == null)
                root.AppendChild(file);
            else
                root.ReplaceChild(file, fileNode);
        }

        public void SaveFileAndObjectFolderMapXMLFile()
        {
            String fileandobjectfoldermapxmlfilename = GetFileAndObjectFolderMapXMLFile();
            // File.Delete does nothing when the file is absent, so this also works on the first
            // save.
            File.Delete(fileandobjectfoldermapxmlfilename);
            this.m_fileandobjectfoldermapxmldocument.Save(fileandobjectfoldermapxmlfilename);
        }

        public void ReplaceFilePathWithNewFilePath(string existingpath, string newPath)
        {
            XmlNode root = this.m_fileandobjectfoldermapxmldocument.DocumentElement;

            XmlNodeList filenodes = root.SelectNodes("File");
            foreach (XmlNode filenode in filenodes)
            {
                XmlAttribute path = filenode.Attributes["Path"];
                // Only the first File with a matching Path is changed; no match leaves the
                // document unchanged. Every File element must have a Path attribute.
                if (path.Value == existingpath)
                {
                    path.Value = newPath;
                    break;
                }
            }
        }

       

        public string SetObjectNameFromPath(string path, string objectName)
        {
            XmlNode root = this.m_fileandobjectfoldermapxmldocument.DocumentElement;

            XmlNodeList filenodes = root.SelectNodes("File");
            foreach (XmlNode filenode in filenodes)
            {
                XmlAttribute fpath = filenode.Attributes["Path"];
                if (fpath.Value == path)
                {
                    // The matched File must already have an ObjectName attribute, as entries from
                    // AddFileItemObjectInfoToXML do; otherwise this throws. The input name is
                    // returned whether or not a match was found.
                    filenode.Attributes["ObjectName"].Value = objectName;
                    break;
                }
            }
            return objectName;
        }

        public void SetAttributeStatus(string path, string variantFolder, string attributename, bool status)
        {
            XmlNode root = this.m_fileandobjectfoldermapxmldocument.DocumentElement;
            XmlNodeList filenodes = root.SelectNodes("File");
            foreach (XmlNode filenode in filenodes)
            {
                XmlAttribute fpath = filenode.Attributes["Path"];
                if (fpath.Value == path)
                {
                    // An empty variant folder targets the File element itself. Example: ("p", "",
                    // "IsMissing", true) sets IsMissing="true" on the File for path "p". Otherwise
                    // the matching Variant child is updated.
                    if (String.IsNullOrEmpty(variantFolder))
                    {
                        filenode.Attributes[attributename].Value = status == true ? "true" : "false";
                    }
                    else
                    {
                        XmlNodeList variantnodes = filenode.SelectNodes("Variant");
                        foreach (XmlNode vnode in variantnodes)
                        {
                            XmlAttribute vpath = vnode.Attributes["Folder"];
                            if (vpath.Value == variantFolder)
                            {
                                // The named attribute must already exist on the matched Variant,
                                // or this throws.
                                vnode.Attributes[attributename].Value = status == true ? "true" : "false";
                                break;
                            }
                        }
                    }
                    // Only the first File with this path is considered, whether or not a variant
                    // matched.
                    break;
                }
            }
        }

       

        public bool GetProcessedFileStatus(string fileName)
        {
            bool proc_found = false;
            XmlNode root = m_fileandobjectfoldermapxmldocument.DocumentElement;
            //check whether the dataobj is processed atleast one variant should be processed
            XmlNode fileNode = GetExisitingFileNodeFromFileAndObjectXML(fileName);
            if (fileNode == null)
            {
                return proc_found;
            }
            XmlNodeList variantnodes = fileNode.SelectNodes("Variant");
            if (variantnodes != null)
            {
               foreach (XmlNode vnode in variantnodes)
               {
                   String isprocessed = vnode.Attributes["IsProcessed"].Value;
                   String ismissing = vnode.Attributes["IsMissing"].Value;
                   // True only if at least one variant is processed and not missing. An unknown
                   // file or a file without variants gives false.
                   if (isprocessed == "true" && ismissing == "false")
                   {
                       proc_found = true;
                       break;
                   }
               }
            }

            return proc_found;

        }

        public string GetDataObjectName(string fileName)
        {
            // Stays empty when no File matches or the match has no ObjectName attribute, e.g. one
            // added by AddFileAndObjectFolder.
            string data_OBJECT_name = string.Empty;
            XmlNode fileroot = m_fileandobjectfoldermapxmldocument.DocumentElement;
            XmlNodeList filenodes = fileroot.SelectNodes("File");
            foreach (XmlNode filenode in filenodes)
            {
                XmlAttributeCollection attributeColl = filenode.Attributes;
                if (attributeColl["Path"].Value == fileName)
                {
                    XmlAttribute objectNameAttr = attributeColl["ObjectName"];
                    if (objectNameAttr != null)
                    {
                        data_OBJECT_name = objectNameAttr.Value;
                    }
                    break;
                }
            }
            return data_OBJECT_name;
        }
        public void RemoveFileFromFileAndObjectXML(string filePath)
        {
            XmlNode root = m_fileandobjectfoldermapxmldocument.DocumentElement;
            //Remove the file node if already present
            XmlNode fileNode = GetExisitingFileNodeFromFileAndObjectXML(filePath);
            // An unknown path is ignored.
            if (fileNode != null)
            {
                root.RemoveChild(fileNode);
            }
        }
        
        /// <summary>
        /// Gets the Startup Object Folder
        /// </summary>
        public string GetStartUpObjectFolder()
        {
            XmlNode startnode = m_startupxmldocument.SelectSingleNode("Startup/StartupObject");
            // Returns the stored startup object folder, the same text GetStartUpObject uses as its
            // first lookup key.
            return startnode.InnerText;
        }

        /// <summary>
        /// Sets the Startup Object Folder
        /// </summary>
        public void SetStartUpObjectFolder(string StartupFolder)
        {
            XmlNode startnode = m_startupxmldocument.SelectSingleNode("Startup/StartupObject");
            // Changes only the in-memory document; the change persists once the startup XML is
            // saved.
            startnode.InnerText = StartupFolder;
        }

        private XmlNode GetExisitingFileNodeFromFileAndObjectXML(String path)
        {
            XmlNode filenode = null;
            XmlNode root = this.m_fileandobjectfoldermapxmldocument.SelectSingleNode("FileAndObjectFolderMap");
            // The root is found by name, so a map document without FileAndObjectFolderMap throws
            // here.
            XmlNodeList filenodes = root.SelectNodes("File");
            foreach (XmlNode tvnode in filenodes)
            {
                XmlAttribute attr = tvnode.Attributes["Path"];
                // File elements without a Path attribute are skipped; the first exact match wins,
                // and null means no entry.
                if (attr != null)
                {
                    if (attr.Value == path)
                    {
                        filenode = tvnode;
                        break;
                    }
                }
            }
            return filenode;
        }
        #endregion TrackingMemberwWise changes in Startup.xml
    }
}
