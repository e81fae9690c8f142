// Stand-in for the native CAD translator that DraveTia's CEsTransMgr drives (UIPManager.dll and the
// translator DLL named per format: reading STEP, IGES, CATIA, NX, JT, ... into the IDataExchange
// tree and writing them back). It can't be had and no served package does that work, so this plain
// stand-in reads no CAD format: an import gives the file's root node (name, location, size, unit)
// without geometry (but a Parasolid file's parts are received through the kernel stand-in, one
// entity node each, named Body1, Body2, ...), a translation copies the input file to the output name, an export writes the
// tree's node names and types as XML (but the Parasolid writer transmits the tree's bodies through the kernel stand-in). It keeps the translator's rules the manager relies on: a
// missing file fails, no selected entity type fails with -3015, progress goes through the callbacks.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using DRARINIX.DraveTia;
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
        public const int NoEntitiesOfSelectedType = -3015;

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
                    ReceiveParts(inputFile, exchange, node);
                }
            }
            Report(status, null, 1, 1);
            return Success;
        }

        /// <summary>Translates inputFile into outputFile; the stand-in copies the file.</summary>
        public static int TranslateFile(string dllName, string inputFile, string outputFile, ref ES_ProcessOptions options,
            Es_FileUnit unit, StatusMessage status, VerboseMessage verbose)
        {
            int check = CheckInput(inputFile, ref options, verbose);
            if (check != Success)
                return check;
            Report(status, "Writing " + Path.GetFileName(outputFile), 0, 0);
            try
            {
                File.Copy(inputFile, outputFile, true);
            }
            catch (IOException e)
            {
                Report(verbose, e.Message);
                return WriteFailed;
            }
            return Success;
        }

        /// <summary>Writes the tree under root to outputFile: one Node element per tree node.</summary>
        public static int ExportFromTree(string dllName, IFileItemNode root, IDataExchange exchange, int format, int version,
            string outputFile, ref ES_ProcessOptions options, StatusMessage status, VerboseMessage verbose)
        {
            Report(status, "Writing " + Path.GetFileName(outputFile), 0, 0);
            if (string.Compare(dllName, "EsPARASOLIDWriter.dll", true) == 0)
                return TransmitParts(root as ITreeNode, outputFile, verbose);
            try
            {
                using (XmlWriter writer = XmlWriter.Create(outputFile, new XmlWriterSettings { Indent = true }))
                {
                    writer.WriteStartElement("EsTree");
                    WriteNode(writer, root as ITreeNode);
                    writer.WriteEndElement();
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Report(verbose, e.Message);
                return WriteFailed;
            }
            return Success;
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

        /// <summary>The Parasolid reader: the file's parts are received into the kernel's session, one entity node each.</summary>
        static void ReceiveParts(string inputFile, IDataExchange exchange, ITreeNode root)
        {
            PART.receive_o_t receive = new PART.receive_o_t(true);
            receive.transmit_format = inputFile.EndsWith("_b", StringComparison.OrdinalIgnoreCase) ? transmit_format_t.binary : transmit_format_t.text;
            int n_parts = 0;
            PART_t* parts = null;
            PART.receive(inputFile, &receive, &n_parts, &parts);
            for (int i = 0; i < n_parts; i++)
            {
                BODY.type_t type = BODY.type_t.empty;
                BODY.ask_type(parts[i].Value, &type);
                bool isProcessed = false;
                fixed (sbyte* name = Bytes("Body" + (i + 1)))
                {
                    IEntityItemNode entity = exchange.CreateNewNode(root, NODETYPE.ESDATA, name, ref isProcessed) as IEntityItemNode;
                    entity.SetEsDataSubtype(type == BODY.type_t.solid ? ESDATASUBTYPE.Solids : type == BODY.type_t.sheet ? ESDATASUBTYPE.Sheets : type == BODY.type_t.wire ? ESDATASUBTYPE.Curves : ESDATASUBTYPE.Points);
                    entity.AddEntity((uint)parts[i].Value);
                    AddProperty((ITreeNode)entity, PROPERTY.NAME, "Body" + (i + 1));
                }
            }
        }

        /// <summary>The Parasolid writer: the bodies of the tree's entity nodes are transmitted through the kernel stand-in as one file.</summary>
        static int TransmitParts(ITreeNode root, string outputFile, VerboseMessage verbose)
        {
            var bodies = new System.Collections.Generic.List<PART_t>();
            CollectBodies(root, bodies);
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

        static void CollectBodies(ITreeNode node, System.Collections.Generic.List<PART_t> bodies)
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
