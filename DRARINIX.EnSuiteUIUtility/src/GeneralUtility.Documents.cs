using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class GeneralUtility
    {
        /// <summary>The log file named on the command line for a command-line translation, or null.</summary>
        public static string cmdLnTransOpFileName;

        /// <summary>The ES3D format version from which project images are stored in the project.</summary>
        public static int m_MajorEsImageFormatVersion = 5;

        /// <summary>fileName in the application's folder of the user's application data (made when missing).</summary>
        public static string GetApplicationDataPath(string applicationName, string fileName)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                string.IsNullOrEmpty(applicationName) ? "Express3D" : applicationName);
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        /// <summary>Opens fileName through the shell; the document that shows it, or null.</summary>
        public static IDocument ViewFile(IAppInterface application, string fileName, bool quickView)
        {
            application.ViewFile(new string[] { fileName }, quickView, new ArrayList());
            ArrayList opened = new ArrayList();
            if (application.IsDocumentOpened(fileName, opened) && opened.Count > 0)
                return opened[opened.Count - 1] as IDocument;
            return null;
        }

        /// <summary>Finds among the documents open on fileName the one showing model modelNumber.</summary>
        public static bool IsModelOpened(string fileName, int modelNumber, ArrayList openedDocuments, ref IDocument document)
        {
            foreach (object doc in openedDocuments)
            {
                ICADDocument cadDoc = doc as ICADDocument;
                if (cadDoc != null && cadDoc.ModelNumber == modelNumber)
                {
                    document = cadDoc;
                    return true;
                }
            }
            return false;
        }

        private static XmlDocument GetOwnXml(string fileName)
        {
            return GetXMLDocument(typeof(GeneralUtility).Assembly, GetManifestResourceName(typeof(GeneralUtility).Assembly, fileName));
        }

        /// <summary>Readers of the source types: Conversion/Source[@Type]/DLL.</summary>
        public static XmlDocument GetEsViewerXmlDocumnet()
        {
            return GetOwnXml("EsViewer.xml");
        }

        /// <summary>Writers of the output types: Conversion/Destination[@Type]/DLL.</summary>
        public static XmlDocument GetEsWriterXmlDocument()
        {
            return GetOwnXml("EsWriter.xml");
        }

        /// <summary>Direct conversions: Conversion/Source[@Type]/Destination[@Type]/STEP/DLL.</summary>
        public static XmlDocument GetEsConvertXmlDocument()
        {
            return GetOwnXml("EsConvert.xml");
        }

        /// <summary>Appends to parent a new element name holding text; returns it.</summary>
        public static XmlNode CreateNode(XmlDocument document, XmlNode parent, string name, string text)
        {
            XmlNode node = document.CreateElement(name);
            node.InnerText = text;
            parent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// The UTF-8 bytes of text, zero-terminated, in memory that stays for the process (the
        /// multibyte form native code reads; callers pass it on or make a string of it).
        /// </summary>
        public static unsafe sbyte* GetUTF8EncodedBytes(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes((text ?? "") + "\0");
            IntPtr memory = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, memory, bytes.Length);
            return (sbyte*)memory;
        }
    }
}
