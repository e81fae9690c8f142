/*
 * Builds a project through the exchange object's XML manager in its document folder, then checks
 * what lands on disk and what reads back. xUnit makes a fresh instance for each test, so every
 * test gets a new exchange and folder, and Dispose clears the exchange's data afterwards. Most
 * tests first call LoadBasicXmls to write the template XMLs. The object tests then create object
 * folders numbered from the manager's index counter and save them. The PMI tests build data
 * objects straight from esData XML nodes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;
using Xunit;

namespace Tests.MelveTor
{
    // The ES3D project folder: Startup, Schema, Attach and FileAndObjectFolderMap XML, and the
    // object folders with their product, detail and component info.
    public class ProjectXmlTests : IDisposable
    {
        readonly DRARINIX.MelveTor.MelveTor m_Exchange = new DRARINIX.MelveTor.MelveTor("Model.es3d");
        readonly XMLManager m_Xml;
        readonly string m_Folder;

        public ProjectXmlTests()
        {
            // The manager and its document folder come from the exchange built in the field
            // initializer, which has already run when this body starts.
            m_Xml = m_Exchange.xmlmanager;
            m_Folder = m_Xml.GetDocumentFolderPath();
        }

        public void Dispose()
        {
            // Called by xUnit once the test on this instance has run.
            m_Exchange.ClearData();
        }

        /// <summary>
        /// Makes a variant data object under a new file object that takes the next object index.
        /// The dv1 variant folder is created on disk before the data object is built on it from the
        /// file object's product info document.
        /// </summary>
        EsDataObject NewObject()
        {
            FileItemObject fileObject = new FileItemObject("part.stp", m_Xml.GetIncrementObjectIndexCount(), m_Folder);
            string variantFolder = fileObject.GetObjectFolderPath() + "\\dv1";
            Directory.CreateDirectory(variantFolder);
            EsDataObject data = new EsDataObject(fileObject.GetProductInfoXMLDoc(), "dv1", variantFolder, false);
            data.IsAVariant = true;
            return data;
        }

        [Fact]
        public void NewProjectGetsTheTemplatesAndCountsObjects()
        {
            // On an empty folder this writes all four template files, with Attach.xml inside an
            // Attach subfolder.
            m_Xml.LoadBasicXmls();
            foreach (string file in new[] { "Startup.xml", "Schema.xml", "FileAndObjectFolderMap.xml", Path.Combine("Attach", "Attach.xml") })
                Assert.True(File.Exists(Path.Combine(m_Folder, file)), file);
            Assert.Equal("5", m_Xml.GetES3DMajorFormatVersion());
            // Each call hands out the next index, 1 and then 2. GetObjectIndexCount then reports
            // 3, one past the last index handed out.
            Assert.Equal(1, m_Xml.GetIncrementObjectIndexCount());
            Assert.Equal(2, m_Xml.GetIncrementObjectIndexCount());
            Assert.Equal(3, m_Xml.GetObjectIndexCount());
        }

        [Fact]
        public void ExistingProjectFilesAreKept()
        {
            // A Startup.xml written beforehand, with LastId 7 and a startup object folder, is kept
            // and read back by LoadBasicXmls. The missing Schema.xml is still created.
            File.WriteAllText(Path.Combine(m_Folder, "Startup.xml"), "<Startup><StartupObject>Object4\\dv1</StartupObject><LastId>7</LastId></Startup>");
            m_Xml.LoadBasicXmls();
            Assert.Equal(7, m_Xml.GetObjectIndexCount());
            Assert.Equal("Object4\\dv1", m_Xml.GetStartUpObjectFolder());
            Assert.True(File.Exists(Path.Combine(m_Folder, "Schema.xml")));
        }

        [Fact]
        public void AttachmentsAreCopiedUnderFreeNames()
        {
            m_Xml.LoadBasicXmls();
            string source = Path.Combine(Path.GetTempPath(), "note" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(source, "attached");
            try
            {
                string first = m_Xml.AddAttachFile(source);
                // The same file added a second time is copied under the free name ending _1.txt,
                // so both copies are listed.
                string second = m_Xml.AddAttachFile(source);
                Assert.Equal(Path.GetFileNameWithoutExtension(source) + "_1.txt", Path.GetFileName(second));
                Assert.Equal(2, m_Xml.GetAttachFilesWithFullPath().Count);
                // Removing the first copy deletes it from disk and drops it from the list, leaving
                // one.
                m_Xml.RemoveAttachFile(first);
                Assert.False(File.Exists(first));
                Assert.Single(m_Xml.GetAttachFilesWithFullPath());
                m_Xml.SaveXmlFiles();
                XmlDocument attach = new XmlDocument();
                attach.Load(Path.Combine(m_Folder, "Attach", "Attach.xml"));
                // LastID stays 2 after saving, so the removal does not lower it.
                Assert.Equal("2", attach.SelectSingleNode("Attachments/AttachedFiles/LastID").InnerText);
            }
            finally
            {
                File.Delete(source);
            }
        }

        [Fact]
        public void DetailInfoKeepsBoxViewsAndOverridesAcrossSave()
        {
            m_Xml.LoadBasicXmls();
            EsDataObject data = NewObject();
            // A new data object hands out ids starting at 1.
            Assert.Equal(1, data.GetNextID());
            Box3D box = new Box3D();
            // Each bound is distinct, so a swapped min or max would show on reading back.
            box.xmin = -1; box.xmax = 2; box.ymin = -3; box.ymax = 4; box.zmin = 0; box.zmax = 5;
            data.SetLocalBoundingBox(box);
            // An identity 4 x 4 matrix, followed by the view's x, y, z and scale.
            data.SetNamedViewDetails("Front", new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }, 1, 2, 3, 0.5);
            data.AddToOverriddenPropCollection("50011.25", "", PROPERTY.PROPERTY_VISIBILITY, "Hidden", VALUE_TYPE.TYPE_STRING);
            // This has the same path and property as the previous override, so it replaces it and
            // Visible wins. The next line adds a second path, giving a count of 2.
            data.AddToOverriddenPropCollection("50011.25", "", PROPERTY.PROPERTY_VISIBILITY, "Visible", VALUE_TYPE.TYPE_STRING);
            data.AddToOverriddenPropCollection("50011.26", "", PROPERTY.PROPERTY_VISIBILITY, "Hidden", VALUE_TYPE.TYPE_STRING);
            m_Xml.AddESDataObject(data);
            // Index 1 is saved under Objects/Object1, which is where the product info is loaded
            // from below.
            m_Xml.SaveProject();

            XmlDocument product = new XmlDocument();
            product.Load(Path.Combine(m_Folder, "Objects", "Object1", "ProductInfo.xml"));
            EsDataObject read = new EsDataObject(product, "dv1", m_Folder + "\\Objects\\Object1\\dv1", true);
            read.IsAVariant = true;
            Box3D readBox = read.GetLocalBoundingBox();
            Assert.Equal(new[] { -1.0, 2, -3, 4, 0, 5 }, new[] { readBox.xmin, readBox.xmax, readBox.ymin, readBox.ymax, readBox.zmin, readBox.zmax });
            Assert.Equal(new[] { "Front" }, read.GetAllNamesFromNamedViews().ToArray());
            double[] matrix = new double[16];
            double x = 0, y = 0, z = 0, scale = 0;
            read.GetNamedViewDetails("Front", ref matrix, ref x, ref y, ref z, ref scale);
            Assert.Equal(new[] { 1.0, 2, 3, 0.5 }, new[] { x, y, z, scale });
            // The last element of the identity matrix, read back as 1, shows the array was filled.
            Assert.Equal(1.0, matrix[15]);
            Assert.Equal(2, read.GetOverridesCount());
            string path, dataId, value;
            PROPERTY property;
            UNITS unit;
            VALUE_TYPE type;
            read.GetOverrideAt(0, out path, out dataId, out property, out value, out unit, out type);
            Assert.Equal("50011.25", path);
            Assert.Equal("Visible", value);
            // The property written as PROPERTY_VISIBILITY reads back as PROPERTY.VISIBILITY.
            Assert.Equal(PROPERTY.VISIBILITY, property);
        }

        // A note's associated entity, its type and its id, is written to the detail info and read
        // back from it.
        [Fact]
        public void PmiAssociationIsReadBackFromDetailInfo()
        {
            PMIItemObject written = new PMIItemObject();
            // The esData node is made in a fresh document with id 1 before the subtype and
            // annotation are set on it.
            written.CreateESDataNode(new XmlDocument(), 1);
            written.SetEsDataSubtype(ESDATASUBTYPE.AnnotationNote);
            DRARINIXGenericPMIAnnotation note = new DRARINIXGenericPMIAnnotation();
            note.CCEPMI_PMIType = ESDATASUBTYPE.AnnotationNote;
            note.CCEPMI_Associated_EntityType = ESDATASUBTYPE.Faces;
            note.CCEPMI_Associated_EntityID = 7;
            written.SetPMIAnnotationData(note);
            XmlNode data = null;
            // The node, with the annotation written into it, is handed to a second object that
            // reads it as format version 5.
            written.GetEsDataXMLNode(ref data);

            PMIItemObject read = new PMIItemObject();
            read.SetES3DMajorFormatVersion("5");
            read.SetEsDataXMLNode(data);
            ESCCEGenericPMIAnnotation readNote = read.GetPMIESAnnotationData();
            Assert.Equal(ESDATASUBTYPE.Faces, readNote.CCEPMI_Associated_EntityType);
            Assert.Equal(7, readNote.CCEPMI_Associated_EntityID);
        }

        // A PMI data object read from an esData element of the project, in the given format version.
        static PMIItemObject ReadPmi(string version, string data)
        {
            XmlDocument doc = new XmlDocument();
            // Wraps the inner XML in an esData element with id 2, type Pmi and subtype
            // AnnotationNote.
            doc.LoadXml("<esData esId=\"2\" esDataType=\"Pmi\" esDataSubType=\"AnnotationNote\" FolderName=\"\">" + data + "</esData>");
            PMIItemObject read = new PMIItemObject();
            read.SetES3DMajorFormatVersion(version);
            read.SetEsDataXMLNode(doc.DocumentElement);
            return read;
        }

        // A note of the earlier format keeps its text box and its url flags apart.
        [Fact]
        public void PmiAttribNoteReadsItsUrl()
        {
            // With version 4 the note comes from an AttribNote element. TextBox 0 and Url 1 are
            // different values, so mixing up the two flags would show.
            ESCCEAttribNote note = ReadPmi("4", "<AttribNote Standard=\"0\" TextBox=\"0\" Url=\"1\" />").GetPMIESAnnotationNoteData();
            Assert.Equal(0, note.TextBox);
            Assert.Equal(1, note.Url);
        }

        // A note read from the project is drawn in its text's font: bold, not struck out.
        [Fact]
        public void PmiNoteFontKeepsItsStyle()
        {
            // One text collection holding one line of one string, size 5, bold set, underline and
            // incline clear.
            PMIItemObject read = ReadPmi("5", "<AnnotationNote><PMITextCollection PMITextNoCollection=\"1\"><PMITextCollection_0><PMITextDataDetails>" +
                "<PMITextDataInLineCollectionDetails PMITextNoLines=\"1\"><LineNumber_0 CCEPMITextNoString=\"1\"><CCEPMITextStringDetails_0 PMITextSize=\"5\" " +
                "PMITextIsUnderlined=\"0\" PMITextisBold=\"1\" PMITextIsInclined=\"0\" PMITextFontNameString=\"Arial\" PMITextFontNameSymbol=\"11111\" />" +
                "</LineNumber_0></PMITextDataInLineCollectionDetails></PMITextDataDetails></PMITextCollection_0></PMITextCollection></AnnotationNote>");
            m_Xml.LoadBasicXmls();
            // The node is linked both ways to the read object and placed under a file node whose
            // file object lives in the project folder, before its font handle is asked for.
            FileItemNode file = new FileItemNode("part.stp");
            file.OriginalDataObject = new FileItemObject("part.stp", m_Xml.GetIncrementObjectIndexCount(), m_Folder);
            PMIItemNode node = new PMIItemNode();
            node.OriginalDataObject = read;
            read.TreeNodes.Add(node);
            file.Nodes.Add(node);
            // The style is read by reflection from the handler's private field m_eFontStyle. With
            // only bold set it must be exactly FontStyle.Bold.
            object style = typeof(DRARINIXFontHandler).GetField("m_eFontStyle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(node.GetDisplayFontHandle());
            Assert.Equal(FontStyle.Bold, style);
        }

        // Releasing a PMI polyline frees its block of point indices.
        [Fact]
        public unsafe void PmiPolylineReleaseFreesItsIndices()
        {
            // Two indices on the stack. After Release the pointer field reads null.
            int* indices = stackalloc int[] { 0, 1 };
            ESCCEPMIPolyLine line = new ESCCEPMIPolyLine(2, indices, CCEPOLYLINETYPES.GENERAL_LINE);
            line.Release();
            Assert.True(line.PolyLinePointIndices == null);
        }

        [Fact]
        public void FileMapHoldsOneEntryPerPath()
        {
            m_Xml.LoadBasicXmls();
            FileItemObject fileObject = new FileItemObject("part.stp", m_Xml.GetIncrementObjectIndexCount(), m_Folder);
            fileObject.CreateLocationNode("/models/part.stp");
            fileObject.AddVariant("", "dv1");
            m_Xml.AddFileItemObjectInfoToXML(fileObject);
            // Adding the same file object twice still leaves one File entry for its location path.
            m_Xml.AddFileItemObjectInfoToXML(fileObject);
            // The path reads as unprocessed until IsProcessed is set on its dv1 variant.
            Assert.False(m_Xml.GetProcessedFileStatus("/models/part.stp"));
            m_Xml.SetAttributeStatus("/models/part.stp", "dv1", "IsProcessed", true);
            Assert.True(m_Xml.GetProcessedFileStatus("/models/part.stp"));
            // The data object name is the file name the file object was created with.
            Assert.Equal("part.stp", m_Xml.GetDataObjectName("/models/part.stp"));
            m_Xml.SaveFileAndObjectFolderMapXMLFile();
            XmlDocument map = new XmlDocument();
            map.Load(Path.Combine(m_Folder, "FileAndObjectFolderMap.xml"));
            Assert.Equal(1, map.SelectNodes("FileAndObjectFolderMap/File").Count);
            // The file object took index 1, so it maps to folder Object1.
            Assert.Equal("Object1", map.SelectSingleNode("FileAndObjectFolderMap/File/@Folder").Value);
        }
    }
}
