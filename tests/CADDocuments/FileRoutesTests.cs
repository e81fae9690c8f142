using System.IO;
using System.Reflection;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Tests.CADDocuments
{
    public class FileRoutesTests
    {
        // Opening a CAD file: the file type decides the route (digitizer types go to the kernel
        // translator named for the type) and the translator library.
        [Fact]
        public void AParasolidFile_GoesToTheKernelTranslatorOfItsType()
        {
            CAD3dFormat format = new CAD3dFormat(@"C:\models\gear.x_t");

            Assert.Equal("PARASOLID", format.FileInformation.eFileType);
            Assert.Equal(CADDOCSUBTYPE.CAD3DIGITIZER, format.FileInformation.eCadDocSubType);
            Assert.Equal(DOCUMENTTYPE.CAD3D, format.FileInformation.eDocType);
            Assert.Equal("PARASOLID", format.GetFileType);
            Assert.Equal("EsPARASOLIDReader.dll", CADDocumentBase.GetTranslateToPSDll("parasolid"));
            Assert.Null(CADDocumentBase.GetTranslateToPSDll("PDF"));
        }

        static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        // Batch output names: the output keeps the name and folder of the file it replaces and
        // takes the output type's extension, its assembly extension for assembly sources.
        [Fact]
        public void BatchOutputs_TakeTheExtensionOfTheOutputType_AssembliesTheirOwn()
        {
            using (Batch batch = new Batch())
            {
                UltraTreeNode catiaV5 = new UltraTreeNode("CATIA V5 Files (*.CATPart;*.CATProduct)", "CATIA V5 Files (*.CATPart;*.CATProduct)");
                catiaV5.CheckedState = System.Windows.Forms.CheckState.Checked;
                Call(batch, "outputFileTypeTree_AfterCheck", batch, new NodeEventArgs(catiaV5));

                string output = Path.Combine(Path.GetTempPath(), "out");
                string part = (string)Call(batch, "GetModifiedOutputPath", "/in/pump.sldprt", Path.Combine(output, "pump.sldprt"));
                string assembly = (string)Call(batch, "GetModifiedOutputPath", "/in/frame.SLDASM", Path.Combine(output, "frame.x_t"));

                Assert.StartsWith(output, part);
                Assert.EndsWith("pump.CATPart", part);
                Assert.StartsWith(output, assembly);
                Assert.EndsWith("frame.CATProduct", assembly);
            }
        }
    }
}
