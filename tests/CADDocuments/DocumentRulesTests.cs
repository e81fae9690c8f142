using System.Reflection;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using Xunit;

namespace Tests.CADDocuments
{
    public class DocumentRulesTests
    {
        static T Field<T>(object owner, string name) where T : class
        {
            for (System.Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(owner) as T;
            }
            return null;
        }

        // A top-level document of a non-ES3D source is wrapped: it is saved as "<source>.ES3D",
        // its subtype becomes WRAP and a LIVE request is lowered to OPEN.
        [Fact]
        public void LiveOnAStepSource_WrapsItAsAnOpenEs3dDocument()
        {
            using (Document doc = new Document(@"C:\models\pump.stp", DOCUMENTSTATE.NEW))
            {
                doc.DocumentState = DOCUMENTSTATE.LIVE;

                Assert.Equal(@"C:\models\pump.stp.ES3D", doc.SourceFileName);
                Assert.Equal(DOCUMENTSTATE.OPEN, doc.DocumentState);
                Assert.Equal(CADDOCSUBTYPE.WRAP, doc.CADDOCUMENTSUBTYPE);

                // Once open, LIVE is ignored, and the name is not wrapped twice.
                doc.DocumentState = DOCUMENTSTATE.LIVE;
                Assert.Equal(DOCUMENTSTATE.OPEN, doc.DocumentState);
                Assert.Equal(@"C:\models\pump.stp.ES3D", doc.SourceFileName);
            }
        }

        [Fact]
        public void Es3dSources_AndChildDocuments_TakeTheStateAsGiven()
        {
            using (Document es3d = new Document(@"C:\models\pump.ES3D", DOCUMENTSTATE.NEW))
            using (Document child = new Document(@"C:\models\bolt.stp", DOCUMENTSTATE.NEW))
            {
                es3d.DocumentState = DOCUMENTSTATE.LIVE;
                Assert.Equal(DOCUMENTSTATE.LIVE, es3d.DocumentState);
                Assert.Equal(@"C:\models\pump.ES3D", es3d.SourceFileName);

                child.ParentDocument = es3d;
                child.DocumentState = DOCUMENTSTATE.LIVE;
                Assert.Equal(DOCUMENTSTATE.LIVE, child.DocumentState);
                Assert.Equal(@"C:\models\bolt.stp", child.SourceFileName);
            }
        }

        // The units pop-up: the linear combo lists the units in CCEUNITS' order, the decimal combo's
        // index is the number of decimals the document shows.
        [Fact]
        public void ChoosingInchAndFourDecimals_SetsTheDocumentsDisplayUnitAndPrecision()
        {
            using (Document doc = new Document(@"C:\models\pump.ES3D", DOCUMENTSTATE.NEW))
            {
                Field<DRARINIX.LorlaLio.DRARINIXComboBox>(doc, "drarinixLinearUnitComboBox").SelectedIndex = 1;
                Field<DRARINIX.LorlaLio.DRARINIXComboBox>(doc, "drarinixDecimalPlacesComboBox").SelectedIndex = 4;

                Assert.Equal(CCEUNITS.INCH, doc.GetDocumentDisplayUnit());
                Assert.Equal("inch", doc.GetDocumentDisplayUnitAsString());
                Assert.Equal(1 / 0.0254, doc.GetDisplayConverFactor(), 9);
                Assert.Equal(4, doc.GetDocumentPrecession());
            }
        }
    }
}
