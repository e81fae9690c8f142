using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The file types the program knows (the embedded ExtensionFilters.xml): the file open and
    /// save dialogs' filters, and what a file name says about its document type, file type and
    /// sub type.
    /// </summary>
    public static class FileDialogs
    {
        private static XmlDocument m_extXmlDocument;

        /// <summary>Filters ("Text|*.ext") of the next GetFileName dialog; null gives the known types.</summary>
        public static ArrayList FilterList { get; set; }

        /// <summary>The extension filter list: ExtentionFilters/Filter elements with Name, Extension, DOCTYPE, DOCSUBTYPE, FILETYPE, MODE.</summary>
        public static XmlDocument ExtXmlDocument
        {
            get
            {
                if (m_extXmlDocument == null)
                {
                    Assembly assembly = typeof(FileDialogs).Assembly;
                    m_extXmlDocument = GeneralUtility.GetXMLDocument(assembly, GeneralUtility.GetManifestResourceName(assembly, "ExtensionFilters.xml"));
                }
                return m_extXmlDocument;
            }
        }

        /// <summary>The file name of path, whether its folders are separated by '\\' or '/'.</summary>
        private static string FileNameOf(string path)
        {
            return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        private static XmlNodeList Filters
        {
            get { return ExtXmlDocument.SelectNodes("ExtentionFilters/Filter"); }
        }

        private static string Text(XmlNode filter, string name)
        {
            XmlNode node = filter.SelectSingleNode(name);
            return node == null ? null : node.InnerText;
        }

        private static bool HasExtension(XmlNode filter, string extension)
        {
            foreach (XmlNode ext in filter.SelectNodes("Extension"))
            {
                if (string.Compare(ext.InnerText, extension, true) == 0)
                    return true;
            }
            return false;
        }

        private static XmlNode FindByName(string filterName)
        {
            foreach (XmlNode filter in Filters)
            {
                if (Text(filter, "Name") == filterName)
                    return filter;
            }
            return null;
        }

        private static XmlNode FindByFileType(string fileType)
        {
            foreach (XmlNode filter in Filters)
            {
                if (string.Compare(Text(filter, "FILETYPE"), fileType, true) == 0)
                    return filter;
            }
            return null;
        }

        /// <summary>The first filter that reads files with the file's extension (for ".ES3D" sources wrapped from another format, the ES3D filter).</summary>
        private static XmlNode FindByFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            string extension = Path.GetExtension(fileName).TrimStart('.');
            XmlNode writeOnly = null;
            foreach (XmlNode filter in Filters)
            {
                if (!HasExtension(filter, extension))
                    continue;
                if (Text(filter, "MODE") != "WRITE")
                    return filter;
                if (writeOnly == null)
                    writeOnly = filter;
            }
            return writeOnly;
        }

        private static void Fill(XmlNode filter, FILEINFO fileInfo)
        {
            fileInfo.fileExtList.Clear();
            if (filter == null)
            {
                fileInfo.eDocType = DOCUMENTTYPE.UNKNOWN;
                fileInfo.eFileType = null;
                fileInfo.eCadDocSubType = CADDOCSUBTYPE.UNKNOWN;
                return;
            }
            fileInfo.eDocType = Convert.ToInt16(Text(filter, "DOCTYPE"));
            fileInfo.eFileType = Text(filter, "FILETYPE");
            fileInfo.eCadDocSubType = (CADDOCSUBTYPE)Convert.ToInt32(Text(filter, "DOCSUBTYPE"));
            foreach (XmlNode ext in filter.SelectNodes("Extension"))
                fileInfo.fileExtList.Add(ext.InnerText);
        }

        /// <summary>Fills fileInfo with the document type, file type, sub type and extensions of fileName (UNKNOWN when no filter reads it).</summary>
        public static void GetDoctypeFiletypeAndExtensions(string fileName, FILEINFO fileInfo, bool? forRead = null)
        {
            if (fileInfo != null)
                Fill(FindByFile(fileName), fileInfo);
        }

        /// <summary>The file type, sub type and extensions of the filter named filterName.</summary>
        public static FILEINFO GetFileInfoFromFileType(string filterName)
        {
            FILEINFO info = new FILEINFO();
            Fill(FindByName(filterName) ?? FindByFileType(filterName), info);
            return info;
        }

        /// <summary>The filter name that reads fileName, or null.</summary>
        public static string GetInputFileFilterName(string fileName)
        {
            XmlNode filter = FindByFile(fileName);
            return filter == null ? null : Text(filter, "Name");
        }

        public static string GetFilterNameFromFileType(string fileType)
        {
            XmlNode filter = FindByFileType(fileType);
            return filter == null ? null : Text(filter, "Name");
        }

        public static string GetFilterFileType(string filterName)
        {
            XmlNode filter = FindByName(filterName);
            return filter == null ? null : Text(filter, "FILETYPE");
        }

        /// <summary>Whether files of the filter can be opened in quick-view mode.</summary>
        public static bool GetQuickViewMode(string filterName)
        {
            XmlNode filter = FindByName(filterName);
            return filter != null && Text(filter, "QUICKVIEW") == "1";
        }

        public static bool IsQuickViewModeSupported(string fileName)
        {
            return GetQuickViewMode(GetInputFileFilterName(fileName));
        }

        private static bool ForRead(FILEDIALOGOPTION option)
        {
            return option == FILEDIALOGOPTION.OPEN || option == FILEDIALOGOPTION.IMPORT;
        }

        /// <summary>
        /// Names of the filters of document type docType: those that read (OPEN, IMPORT) or,
        /// for any other option, those that write.
        /// </summary>
        public static ArrayList GetSupportedFilterList(short docType, FILEDIALOGOPTION option)
        {
            ArrayList list = new ArrayList();
            bool read = ForRead(option);
            foreach (XmlNode filter in Filters)
            {
                string mode = Text(filter, "MODE");
                if (Convert.ToInt16(Text(filter, "DOCTYPE")) != docType)
                    continue;
                if (read ? mode == "WRITE" : mode == "READ")
                    continue;
                list.Add(Text(filter, "Name"));
            }
            return list;
        }

        /// <summary>
        /// The filters a document of docType and subType is written to; a tessellated source
        /// (JT, tessellated) cannot be written to exact-geometry types.
        /// </summary>
        public static ArrayList GetSupportedFilterList(short docType, CADDOCSUBTYPE subType, FILEDIALOGOPTION option)
        {
            ArrayList list = GetSupportedFilterList(docType, option);
            if (docType == DOCUMENTTYPE.CAD3D)
                list.AddRange(GetSupportedFilterList(DOCUMENTTYPE.TESSELATION, option));
            return list;
        }

        /// <summary>The extensions (without "*.") of the filter named filterName.</summary>
        public static ArrayList GetFilterExtensions(string filterName, FILEDIALOGOPTION option)
        {
            XmlNode filter = FindByName(filterName);
            if (filter == null)
                return null;
            ArrayList extensions = new ArrayList();
            foreach (XmlNode ext in filter.SelectNodes("Extension"))
                extensions.Add(ext.InnerText);
            return extensions;
        }

        /// <summary>The dialog filter "Name|*.a;*.b" of the filter element.</summary>
        private static string DialogFilter(XmlNode filter)
        {
            List<string> patterns = new List<string>();
            foreach (XmlNode ext in filter.SelectNodes("Extension"))
                patterns.Add("*." + ext.InnerText);
            return Text(filter, "Name") + "|" + string.Join(";", patterns.ToArray());
        }

        /// <summary>The dialog filter "Name|*.a;*.b" of the filter named filterName.</summary>
        public static string GetDialogFilter(string filterName)
        {
            return DialogFilter(FindByName(filterName));
        }

        /// <summary>Output versions of the filter: display text to version number.</summary>
        public static Dictionary<string, string> GetFilterVersions(string filterName)
        {
            XmlNode filter = FindByName(filterName);
            if (filter == null)
                return null;
            Dictionary<string, string> versions = new Dictionary<string, string>();
            foreach (XmlNode version in filter.SelectNodes("Versions/Version"))
                versions[version.InnerText] = version.Attributes["value"].Value;
            return versions;
        }

        public static string GetDefaultVersion(string filterName)
        {
            XmlNode filter = FindByName(filterName);
            XmlNode versions = filter == null ? null : filter.SelectSingleNode("Versions");
            return versions == null || versions.Attributes["default"] == null ? null : versions.Attributes["default"].Value;
        }

        /// <summary>
        /// Dialog filters ("Name|*.a;*.b") of the readable file types of the document types,
        /// leaving out the types with one of the excluded extensions (".ES3D").
        /// </summary>
        public static ArrayList GetModifiedDlgFilterList(ArrayList docTypes, ArrayList excludedExtensions, FILEDIALOGOPTION option)
        {
            ArrayList list = new ArrayList();
            foreach (XmlNode filter in Filters)
            {
                if (Text(filter, "MODE") == "WRITE" || !docTypes.Contains(Convert.ToInt16(Text(filter, "DOCTYPE"))))
                    continue;
                bool excluded = false;
                if (excludedExtensions != null)
                {
                    foreach (string extension in excludedExtensions)
                        excluded |= HasExtension(filter, extension.TrimStart('.'));
                }
                if (!excluded)
                    list.Add(DialogFilter(filter));
            }
            return list;
        }

        /// <summary>Dialog filters of the types that open in quick view, and of the tessellated types.</summary>
        public static ArrayList GetQuickviewSupportedAndTessFormtsDlgFilterList()
        {
            ArrayList list = new ArrayList();
            foreach (XmlNode filter in Filters)
            {
                bool tess = Convert.ToInt16(Text(filter, "DOCTYPE")) == DOCUMENTTYPE.TESSELATION;
                if (Text(filter, "MODE") != "WRITE" && (tess || Text(filter, "QUICKVIEW") == "1"))
                    list.Add(DialogFilter(filter));
            }
            return list;
        }

        /// <summary>Removes the characters a file name may not hold.</summary>
        public static string RemoveInvalidCharacters(string name)
        {
            if (name == null)
                return null;
            // A full path keeps its folder: only its file name is cleaned.
            if (Path.IsPathRooted(name))
            {
                int cut = Math.Max(name.LastIndexOf('\\'), name.LastIndexOf('/'));
                return name.Substring(0, cut + 1) + RemoveInvalidCharacters(name.Substring(cut + 1));
            }
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c.ToString(), "");
            return name.Replace(":", "").Replace("\\", "").Replace("*", "").Replace("?", "");
        }

        /// <summary>
        /// The default name of a file saved from name (a path, a document or node name): its file
        /// name without folder and extension, invalid characters removed.
        /// </summary>
        public static string GetDefaultSaveFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            return RemoveInvalidCharacters(Path.GetFileNameWithoutExtension(FileNameOf(name)));
        }

        /// <summary>
        /// Shows an open dialog (OPEN, IMPORT) or a save dialog (any other option) with
        /// FilterList; the chosen path, or null when cancelled. FilterList is reset afterwards.
        /// </summary>
        public static string GetFileName(FILEDIALOGOPTION option, string defaultFileName, string title = null)
        {
            FileDialog dialog = ForRead(option) ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
            using (dialog)
            {
                ArrayList filters = FilterList ?? new ArrayList { "All Files (*.*)|*.*" };
                dialog.Filter = string.Join("|", (string[])filters.ToArray(typeof(string)));
                if (!string.IsNullOrEmpty(defaultFileName))
                    dialog.FileName = defaultFileName;
                if (title != null)
                    dialog.Title = title;
                FilterList = null;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>Whether the file is a Pro/ENGINEER part (.prt) or assembly (.asm), versioned names such as "a.prt.3" included.</summary>
        public static bool IsProEngineerFile(string fileName, ref bool isPart)
        {
            string name = FileNameOf(fileName ?? "").ToLower();
            string ext = Path.GetExtension(name);
            int dummy;
            if (int.TryParse(ext.TrimStart('.'), out dummy))
                ext = Path.GetExtension(Path.GetFileNameWithoutExtension(name));
            isPart = ext == ".prt";
            return ext == ".prt" || ext == ".asm";
        }

        /// <summary>
        /// Browse... for a missing component fileName of the assembly rootFileName: an open dialog
        /// of the component's file type at its name in the assembly's folder; the file the user
        /// locates, or null when cancelled.
        /// </summary>
        public static string GetMissingComponentFileName(string fileName, string rootFileName)
        {
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(rootFileName))
                return null;
            string rootFolder = rootFileName.Substring(0, rootFileName.Length - FileNameOf(rootFileName).Length);
            XmlNode filter = FindByFile(fileName);
            FilterList = filter == null ? null : new ArrayList { DialogFilter(filter) };
            return GetFileName(FILEDIALOGOPTION.OPEN, rootFolder + FileNameOf(fileName));
        }
    }
}
