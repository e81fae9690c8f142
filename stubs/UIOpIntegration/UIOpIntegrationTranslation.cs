// Stand-in for the translator programs the 3D document runs to read a CAD file
// (UIOpIntegrationGeomTranslation.exe, and UIOpIntegrationTessTranslation.exe for a quick view):
// "input" "output" then key:value options (g: the load filter mask, b: the default unit, q:1 quick
// view, j: the output format of a batch translation). The real programs read the CAD file through
// the native translator into an ES3D project in the output folder (into the project already there,
// for an inserted component), or, in a batch (j: given), translate it into the output file. They
// can't be had, so this one runs the translator's stand-in (stubs/Translator) in a kernel session of
// its own, with the reader that the file's type names (ExtensionFilters.xml, EsViewer.xml), as
// opening a file does: a Parasolid part's bodies go into the project's object (its GeomInfo.x_b),
// another file gives its root node (name, location, size, unit) without geometry; a batch translates
// a Parasolid file into Parasolid or STL (j: 0/1, 100/110) and fails on the rest. It keeps the rules
// the document relies on: progress lines "Reading ( n ) of [ m ]" on standard output, the exit code
// is the translation status (0, or the translator's negative error).
using System;
using System.IO;
using System.Text;
using System.Xml;
using DRARINIX.DraveTia;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;
using Translator;

namespace UIOpIntegration
{
    static unsafe class UIOpIntegrationTranslation
    {
        static readonly StatusMessage s_Status = OnStatus;
        static readonly VerboseMessage s_Verbose = OnVerbose;

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: input-file output-folder [key:value ...]");
                return EsTranslator.FileNotFound;
            }
            string inputFile = FromWidenedUtf8(args[0]);
            string outputFolder = FromWidenedUtf8(args[1]);
            bool batch = false;
            int format = -1;

            ES_ProcessOptions options = new ES_ProcessOptions();
            Es_FileUnit unit = Es_FileUnit.Es_FileUnit__MM;
            for (int i = 2; i < args.Length; i++)
            {
                int colon = args[i].IndexOf(':');
                if (colon < 0)
                    continue;
                string key = args[i].Substring(0, colon);
                int value;
                if (!int.TryParse(args[i].Substring(colon + 1), out value))
                    continue;
                switch (key)
                {
                    case "g":
                        // The document's load filter: 1 solids, 2 sheets, 4|32 wireframe, 8 points,
                        // 16 datums, 64 facets, 128 PMI.
                        options.Solids = value & 1;
                        options.Sheets = (value >> 1) & 1;
                        options.Wireframe = (value >> 2) & 1;
                        options.DatumEntities = (value >> 4) & 1;
                        options.Facets = (value >> 6) & 1;
                        options.PMIEntities = (value >> 7) & 1;
                        break;
                    case "b":
                        // The document's default unit (millimetre, inch, centimetre, metre).
                        unit = value == 1 ? Es_FileUnit.Es_FileUnit__INCH : value == 2 ? Es_FileUnit.Es_FileUnit__CM
                             : value == 3 ? Es_FileUnit.Es_FileUnit__M : Es_FileUnit.Es_FileUnit__MM;
                        break;
                    case "e":
                        options.ModelNumber = value;
                        break;
                    case "q":
                        options.QuickView = value;
                        break;
                    case "j":
                        batch = true;
                        format = value;
                        break;
                }
            }

            FILEINFO fileInfo = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(inputFile, fileInfo);
            XmlNode reader = GeneralUtility.GetEsViewerXmlDocumnet().SelectSingleNode("Conversion/Source[@Type='" + fileInfo.eFileType + "']/DLL");
            string readerDll = reader == null ? null : reader.InnerText;
            ParasolidKernel.CreateKernelObject();
            if (batch)
                return EsTranslator.TranslateFile(readerDll, inputFile, outputFolder, format, ref options, unit, s_Status, s_Verbose);

            MelveTor exchange = new MelveTor(inputFile);
            string projectFolder = exchange.xmlmanager.GetDocumentFolderPath();
            // A project already in the output folder (a component inserted into an assembly) takes the file as its next object.
            bool intoProject = File.Exists(Path.Combine(outputFolder, "Startup.xml"));
            try
            {
                if (intoProject)
                    CopyFolder(outputFolder, projectFolder);
                exchange.xmlmanager.LoadBasicXmls();
                IFileItemNode root;
                int result = EsTranslator.ImportToTree(readerDll, inputFile, exchange, ref options, unit, s_Status, s_Verbose, out root);
                if (result != EsTranslator.Success)
                    return result;

                FileItemNode rootNode = (FileItemNode)root;
                rootNode.AddInternalProperty(PROPERTY.ES_PROPERTY_NAME, Path.GetFileName(inputFile), UNITS.ES_UNIT_NONE, VALUE_TYPE.ES_VT_STRING);
                rootNode.AddInternalProperty(PROPERTY.ES_PROPERTY_PATH, inputFile, UNITS.ES_UNIT_NONE, VALUE_TYPE.ES_VT_STRING);
                FileItemObject rootObject = (FileItemObject)rootNode.OriginalDataObject;
                if (!intoProject)
                    exchange.SetStartupObjectData(rootNode.GetEsDataObject().GetObjectFolderName(), rootObject.OBJECTNAME);
                exchange.xmlmanager.SaveProject();

                CopyFolder(projectFolder, outputFolder);
                return EsTranslator.Success;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine(e.Message);
                return EsTranslator.WriteFailed;
            }
            finally
            {
                if (Directory.Exists(projectFolder))
                    Directory.Delete(projectFolder, true);
            }
        }

        /// <summary>The document passes paths as UTF-8 bytes widened one to a character.</summary>
        static string FromWidenedUtf8(string text)
        {
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] > 0xFF)
                    return text;
                bytes[i] = (byte)text[i];
            }
            return Encoding.UTF8.GetString(bytes);
        }

        static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (string folder in Directory.GetDirectories(source))
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
        }

        static void OnStatus(sbyte* text, int current, int total)
        {
            // The document reads the counts from "( n )" and "[ m ]".
            if (total > 0)
                Console.WriteLine("Reading ( " + current + " ) of [ " + total + " ]");
        }

        static void OnVerbose(sbyte* text)
        {
            Console.Error.WriteLine(new string(text));
        }
    }
}
