// Stand-in for the native CAD translator that DraveTia's CEsTransMgr drives (UIPManager.dll and the
// translator DLL named per format: reading STEP, IGES, CATIA, NX, JT, ... into the IDataExchange
// tree and writing them back). It can't be had and no served package does that work, so this plain
// stand-in translates only what the kernel stand-in holds: the Parasolid reader (EsPARASOLIDReader.dll)
// receives a file's parts, one entity node each, named Body1, Body2, ...; another reader's import gives
// the file's root node (name, location, size, unit) without geometry. The writers are Parasolid
// (EsPARASOLIDWriter.dll, or UIPManager's output formats 0 text and 1 binary), which transmits the
// bodies, and STL (formats 100 text and 110 binary), which writes the triangles the kernel facets the
// bodies into (the view's), in the file's unit. A translation reads a Parasolid file and writes it in
// the output format. Any other writer or translation answers -3019 (the translator could not be
// loaded); the JT export of a tessellation node writes the node as XML. It keeps the translator's rules the manager relies on: a missing file fails, no selected
// entity type fails with -3015, progress goes through the callbacks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using DRARINIX.DraveTia;
using DRARINIX.EnSuiteUIUtility;
using PLMComponents.Parasolid.PK_.Unsafe;
using UnifiedInterop;

namespace Translator
{
    public unsafe delegate void StatusMessage(sbyte* pcStatus, int iCurrEntity, int iTotalEntity);
    public unsafe delegate void VerboseMessage(sbyte* pcVerbose);

    public static unsafe class EsTranslator
    {
        public const int Success = 0;
        public const int FileNotFound = -1;
        public const int WriteFailed = -2;
        public const int InputInvalid = -3003;
        public const int NoEntitiesOfSelectedType = -3015;
        public const int TranslatorNotLoaded = -3019;

        static readonly string[] s_UnitNames = { "mm", "cm", "inch", "m" };

        /// <summary>Reads inputFile into the tree of exchange; root is its file node.</summary>
        public static int ImportToTree(string dllName, string inputFile, IDataExchange exchange, ref ES_ProcessOptions options,
            Es_FileUnit unit, StatusMessage status, VerboseMessage verbose, out IFileItemNode root)
        {
            root = null;
            int check = CheckInput(inputFile, ref options, verbose);
            if (check != Success)
                return check;
            Report(status, "Reading " + Path.GetFileName(inputFile), 0, 0);
            bool isProcessed = false;
            fixed (sbyte* name = Bytes(Path.GetFileName(inputFile)), variant = Bytes(string.Empty), unitName = Bytes(s_UnitNames[(int)unit]))
            {
                ITreeNode node = exchange.CreateNewFileNode(null, name, variant, ref isProcessed);
                root = node as IFileItemNode;
                AddProperty(node, PROPERTY.NAME, Path.GetFileName(inputFile));
                AddProperty(node, PROPERTY.LOCATION, Path.GetFullPath(inputFile));
                AddProperty(node, PROPERTY.SIZE, new FileInfo(inputFile).Length.ToString());
                root.SetUnit(unitName);
                if (string.Compare(dllName, "EsPARASOLIDReader.dll", true) == 0)
                {
                    // A Parasolid file is read as one part (its document type, PART).
                    root.SetIsAssembly(0);
                    List<PART_t> parts = ReceiveParts(inputFile) ?? new List<PART_t>();
                    for (int i = 0; i < parts.Count; i++)
                        AddBody(exchange, node, parts[i], "Body" + (i + 1));
                }
            }
            Report(status, null, 1, 1);
            return Success;
        }

        /// <summary>
        /// Translates inputFile, read by the reader dllName names, into outputFile in the output
        /// format (UIPManager's codes, see Write): the stand-in reads Parasolid files only.
        /// </summary>
        public static int TranslateFile(string dllName, string inputFile, string outputFile, int format, ref ES_ProcessOptions options,
            Es_FileUnit unit, StatusMessage status, VerboseMessage verbose)
        {
            int check = CheckInput(inputFile, ref options, verbose);
            if (check != Success)
                return check;
            if (string.Compare(dllName, "EsPARASOLIDReader.dll", true) != 0)
                return NotLoaded(verbose, dllName);
            List<PART_t> parts = ReceiveParts(inputFile);
            if (parts == null)
            {
                Report(verbose, "Unable to read " + inputFile);
                return InputInvalid;
            }
            Report(status, "Writing " + Path.GetFileName(outputFile), 0, 0);
            return Write(format, parts, outputFile, s_UnitNames[(int)unit], verbose);
        }

        /// <summary>Writes the bodies of the tree under root to outputFile, through the writer dllName names or else in the output format.</summary>
        public static int ExportFromTree(string dllName, IFileItemNode root, IDataExchange exchange, int format, int version,
            string outputFile, ref ES_ProcessOptions options, StatusMessage status, VerboseMessage verbose)
        {
            Report(status, "Writing " + Path.GetFileName(outputFile), 0, 0);
            var bodies = new List<PART_t>();
            CollectBodies(root as ITreeNode, bodies);
            if (string.Compare(dllName, "EsPARASOLIDWriter.dll", true) == 0)
                return TransmitParts(bodies, outputFile, verbose);
            if (!string.IsNullOrEmpty(dllName))
                return NotLoaded(verbose, dllName);
            return Write(format, bodies, outputFile, root.GetUnit(), verbose);
        }

        /// <summary>Writes one tessellation node to outputFile (UIPManager's JT export): the node, in the file unit.</summary>
        public static int SaveTesselationNodeAsJTFile(ITesselationItemNode tessNode, string fileUnits, string outputFile)
        {
            try
            {
                using (XmlWriter writer = XmlWriter.Create(outputFile, new XmlWriterSettings { Indent = true }))
                {
                    writer.WriteStartElement("EsTree");
                    writer.WriteAttributeString("Unit", fileUnits);
                    WriteNode(writer, tessNode as ITreeNode);
                    writer.WriteEndElement();
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return WriteFailed;
            }
            return Success;
        }

        /// <summary>Reads the part of inputFile that the blanked node stands for; the node is then shown.</summary>
        public static int ProcessBlankedNode(string dllName, string inputFile, int uniqueID, ITreeNode blankItem,
            NODETYPE nodeType, ref ES_ProcessOptions options, IDataExchange exchange)
        {
            int check = CheckInput(inputFile, ref options, null);
            if (check == Success)
                blankItem.SetBlank(0);
            return check;
        }

        /// <summary>The models of inputFile: the stand-in finds one, named after the file.</summary>
        public static int GetConfigurations(string dllName, string inputFile, out CONFIGURATION_DETAIL detail, out string[] models)
        {
            detail = CONFIGURATION_DETAIL.CONFIGURATION_NONE;
            models = null;
            if (!File.Exists(inputFile))
                return FileNotFound;
            models = new string[] { Path.GetFileNameWithoutExtension(inputFile) };
            return Success;
        }

        public static int FreeConfigurations(string dllName)
        {
            return Success;
        }

        /// <summary>The stand-in reads no unit from a file, so the caller's unit is used.</summary>
        public static Es_UnitImpl GetUnitImplementation(string dllName)
        {
            return Es_UnitImpl.Es_UnitImpl__NOTIMPL;
        }

        static int CheckInput(string inputFile, ref ES_ProcessOptions options, VerboseMessage verbose)
        {
            if (!File.Exists(inputFile))
            {
                Report(verbose, "Unable to open " + inputFile);
                return FileNotFound;
            }
            if (options.Solids == 0 && options.Sheets == 0 && options.Wireframe == 0 && options.DatumEntities == 0 && options.PMIEntities == 0 && options.Facets == 0)
                return NoEntitiesOfSelectedType;
            return Success;
        }

        static void WriteNode(XmlWriter writer, ITreeNode node)
        {
            writer.WriteStartElement("Node");
            IFileItemNode fileNode = node as IFileItemNode;
            writer.WriteAttributeString("Name", fileNode != null ? fileNode.GetName() : string.Empty);
            writer.WriteAttributeString("Type", ((int)node.GetNodeType()).ToString());
            for (int i = 0; i < node.GetChildCount(); i++)
                WriteNode(writer, node.GetChild(i));
            writer.WriteEndElement();
        }

        /// <summary>The Parasolid reader: the file's parts received into the kernel's session; null when the kernel cannot read it.</summary>
        static List<PART_t> ReceiveParts(string inputFile)
        {
            PART.receive_o_t receive = new PART.receive_o_t(true);
            receive.transmit_format = inputFile.EndsWith("_b", StringComparison.OrdinalIgnoreCase) ? transmit_format_t.binary : transmit_format_t.text;
            int n_parts = 0;
            PART_t* parts = null;
            if (PART.receive(inputFile, &receive, &n_parts, &parts) != ERROR.code_t.no_errors)
                return null;
            var list = new List<PART_t>();
            for (int i = 0; i < n_parts; i++)
                list.Add(parts[i]);
            return list;
        }

        /// <summary>One entity node under root for the part.</summary>
        static void AddBody(IDataExchange exchange, ITreeNode root, PART_t part, string text)
        {
            BODY.type_t type = BODY.type_t.empty;
            BODY.ask_type(part.Value, &type);
            bool isProcessed = false;
            fixed (sbyte* name = Bytes(text))
            {
                IEntityItemNode entity = exchange.CreateNewNode(root, NODETYPE.ESDATA, name, ref isProcessed) as IEntityItemNode;
                entity.SetEsDataSubtype(type == BODY.type_t.solid ? ESDATASUBTYPE.Solids : type == BODY.type_t.sheet ? ESDATASUBTYPE.Sheets : type == BODY.type_t.wire ? ESDATASUBTYPE.Curves : ESDATASUBTYPE.Points);
                entity.AddEntity((uint)part.Value);
                AddProperty((ITreeNode)entity, PROPERTY.NAME, text);
            }
        }

        /// <summary>
        /// Writes the bodies in UIPManager's output format: Parasolid (0 text, 1 binary, as the file
        /// name says) or STL (100 text, 110 binary). Other formats are not written here.
        /// </summary>
        static int Write(int format, List<PART_t> bodies, string outputFile, string unit, VerboseMessage verbose)
        {
            if (format == 0 || format == 1)
                return TransmitParts(bodies, outputFile, verbose);
            if (format == 100 || format == 110)
                return WriteStl(bodies, outputFile, format == 110, UnitConvert.GetUnitConversionFactor(GeneralUtility.ConvertStringToDRARINIXUnits(unit)), verbose);
            return NotLoaded(verbose, "output format " + format);
        }

        /// <summary>The Parasolid writer: the bodies are transmitted through the kernel stand-in as one file.</summary>
        static int TransmitParts(List<PART_t> bodies, string outputFile, VerboseMessage verbose)
        {
            PART.transmit_o_t transmit = new PART.transmit_o_t(true);
            transmit.transmit_format = outputFile.EndsWith("_b", StringComparison.OrdinalIgnoreCase) || outputFile.EndsWith("_bin", StringComparison.OrdinalIgnoreCase) ? transmit_format_t.binary : transmit_format_t.text;
            ERROR.code_t result;
            // The kernel's file callbacks add the extension of the format.
            fixed (PART_t* parts = bodies.ToArray())
                result = PART.transmit(bodies.Count, parts, Path.Combine(Path.GetDirectoryName(outputFile), Path.GetFileNameWithoutExtension(outputFile)), &transmit);
            if (result == ERROR.code_t.no_errors)
                return Success;
            Report(verbose, "Unable to write " + outputFile);
            return WriteFailed;
        }

        /// <summary>
        /// The STL writer: each facet of the bodies as the kernel facets them for the view, its
        /// normal and corners in the file's unit (factor: that unit's count in a metre, the kernel's).
        /// </summary>
        static int WriteStl(List<PART_t> bodies, string outputFile, bool binary, double factor, VerboseMessage verbose)
        {
            double[][] facets;
            TOPOL.facet(bodies.Count, bodies.Select(b => (TOPOL_t)b.Value).ToArray(), out facets);
            string name = Path.GetFileNameWithoutExtension(outputFile);
            try
            {
                using (var stream = File.Create(outputFile))
                {
                    if (binary)
                    {
                        var writer = new BinaryWriter(stream);
                        writer.Write(Encoding.ASCII.GetBytes(name.PadRight(80).Substring(0, 80)));
                        writer.Write((uint)facets.Length);
                        foreach (double[] facet in facets)
                        {
                            foreach (double value in Scaled(facet, factor))
                                writer.Write((float)value);
                            writer.Write((ushort)0);
                        }
                        writer.Flush();
                        return Success;
                    }
                    var text = new StreamWriter(stream);
                    text.WriteLine("solid " + name);
                    foreach (double[] facet in facets)
                    {
                        double[] values = Scaled(facet, factor);
                        text.WriteLine(" facet normal " + Xyz(values, 0));
                        text.WriteLine("  outer loop");
                        for (int corner = 1; corner <= 3; corner++)
                            text.WriteLine("   vertex " + Xyz(values, 3 * corner));
                        text.WriteLine("  endloop");
                        text.WriteLine(" endfacet");
                    }
                    text.WriteLine("endsolid " + name);
                    text.Flush();
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Report(verbose, e.Message);
                return WriteFailed;
            }
            return Success;
        }

        /// <summary>A facet's normal, then its corners in the file's unit.</summary>
        static double[] Scaled(double[] facet, double factor)
        {
            return facet.Select((value, i) => i < 3 ? value : value * factor).ToArray();
        }

        static string Xyz(double[] values, int start)
        {
            return string.Join(" ", values.Skip(start).Take(3).Select(v => v.ToString("E", CultureInfo.InvariantCulture)));
        }

        /// <summary>A reader, writer or format the stand-in does not have.</summary>
        static int NotLoaded(VerboseMessage verbose, string translator)
        {
            Report(verbose, "No translator for " + (translator ?? "this file") + " is loaded");
            return TranslatorNotLoaded;
        }

        static void CollectBodies(ITreeNode node, List<PART_t> bodies)
        {
            IEntityItemNode entity = node as IEntityItemNode;
            if (entity != null)
            {
                int tag = 0;
                entity.GetOriginalPSTag(ref tag);
                if (tag != 0)
                    bodies.Add((PART_t)tag);
            }
            for (int i = 0; i < node.GetChildCount(); i++)
                CollectBodies(node.GetChild(i), bodies);
        }

        static void AddProperty(ITreeNode node, PROPERTY property, string value)
        {
            fixed (sbyte* text = Bytes(value))
                node.AddInternalProperty(property, text, UNITS.UNIT_NONE, VALUE_TYPE.TYPE_STRING);
        }

        static void Report(StatusMessage status, string text, int current, int total)
        {
            if (status == null)
                return;
            fixed (sbyte* message = Bytes(text ?? string.Empty))
                status(message, current, total);
        }

        static void Report(VerboseMessage verbose, string text)
        {
            if (verbose == null)
                return;
            fixed (sbyte* message = Bytes(text))
                verbose(message);
        }

        /// <summary>Zero-terminated UTF-8, as the translator hands text to its callers.</summary>
        static sbyte[] Bytes(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text + "\0");
            sbyte[] result = new sbyte[bytes.Length];
            Buffer.BlockCopy(bytes, 0, result, 0, bytes.Length);
            return result;
        }
    }
}
