using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using DRARINIX.CADDocuments;
using DRARINIX.MathUtil;
using DRARINIX.MelveTor;
using DRARINIX.TalviNix;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>
    /// The move-component tool's transform rules (DRARINIXAssemTransformations, the tool the
    /// document's Move Component button runs): a component moved from one C-Sys to another,
    /// moved along a C-Sys's own axes, and turned about a C-Sys's axis through its origin.
    /// </summary>
    public class MoveComponentTests
    {
        static RefCoordSysNode CSys(double[] location, double[] normal, double[] refDir)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<esData><ReferenceCo-OrdinateSystem>" +
                "<Location>" + string.Join(" ", location) + "</Location>" +
                "<NormalDirection>" + string.Join(" ", normal) + "</NormalDirection>" +
                "<ReferenceDirection>" + string.Join(" ", refDir) + "</ReferenceDirection>" +
                "</ReferenceCo-OrdinateSystem></esData>");
            RefCoordSysObject data = new RefCoordSysObject();
            data.SetEsDataXMLNode(doc.DocumentElement);
            RefCoordSysNode node = new RefCoordSysNode();
            node.OriginalDataObject = data;
            return node;
        }

        // The tool's rules need no panel: the object is made without running its constructor (and
        // without the finalizer, which would dispose what was never made).
        static T Bare<T>()
        {
            object bare = FormatterServices.GetUninitializedObject(typeof(T));
            GC.SuppressFinalize(bare);
            return (T)bare;
        }

        static DRARINIXAssemTransformations Tool()
        {
            return Bare<DRARINIXAssemTransformations>();
        }

        static object[] Call(object tool, string method, params object[] args)
        {
            tool.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, args);
            return args;
        }

        static void AssertPoint(double[] expected, double[,] matrix, double[] point)
        {
            double[] actual = Matrix4X4.TransformPoint(matrix, point);
            for (int i = 0; i < 3; i++)
                Assert.Equal(expected[i], actual[i], 6);
        }

        [Fact]
        public void BetweenTwoCSysMovesThePointsOfTheSourceFrameOntoTheDestinationFrame()
        {
            // Source at (1,0,0) along the world axes; destination at (0,2,0) turned 90 degrees about Z.
            RefCoordSysNode source = CSys(new double[] { 1, 0, 0 }, new double[] { 0, 0, 1 }, new double[] { 1, 0, 0 });
            RefCoordSysNode destination = CSys(new double[] { 0, 2, 0 }, new double[] { 0, 0, 1 }, new double[] { 0, 1, 0 });
            object[] args = Call(Tool(), "FindRotation", source, destination, new double[4, 4]);
            double[,] matrix = (double[,])args[2];

            // (2,0,0) is one unit along the source's X; it lands one unit along the destination's X.
            AssertPoint(new double[] { 0, 3, 0 }, matrix, new double[] { 2, 0, 0 });
            AssertPoint(new double[] { 0, 2, 0 }, matrix, new double[] { 1, 0, 0 });
        }

        [Fact]
        public void TranslationAboutCSysRunsAlongTheCSysAxesInModelUnits()
        {
            DRARINIXAssemTransformations tool = Tool();
            // A document showing millimetres: the typed displacement is divided by 1000.
            tool.Document = Bare<Document>();
            RefCoordSysNode csys = CSys(new double[] { 1, 0, 0 }, new double[] { 0, 0, 1 }, new double[] { 0, 1, 0 });
            Type displacementType = typeof(DRARINIXAssemTransformations).GetNestedType("DisplacementVector", BindingFlags.NonPublic);
            object displacement = Activator.CreateInstance(displacementType);
            displacementType.GetField("xDisplacement").SetValue(displacement, 1000.0);
            displacementType.GetField("zDisplacement").SetValue(displacement, 500.0);
            object[] args = Call(tool, "FindTranslationMatrixAboutCSys", csys, displacement, new double[4, 4]);

            // X of the C-Sys is world Y, its Z is world Z.
            AssertPoint(new double[] { 5, 1, 0.5 }, (double[,])args[2], new double[] { 5, 0, 0 });
        }

        [Fact]
        public void RotationAboutCSysXTurnsAboutTheAxisThroughTheCSysOrigin()
        {
            RefCoordSysNode csys = CSys(new double[] { 1, 0, 0 }, new double[] { 0, 0, 1 }, new double[] { 1, 0, 0 });
            Type transformType = typeof(DRARINIXAssemTransformations).GetNestedType("TRANSFORMTYPE", BindingFlags.NonPublic);
            object[] args = Call(Tool(), "FindRotationAboutCSys", csys, Enum.Parse(transformType, "RotationX"), Math.PI / 2, new double[4, 4]);
            double[,] matrix = (double[,])args[3];

            AssertPoint(new double[] { 3, 0, 0 }, matrix, new double[] { 3, 0, 0 });
            AssertPoint(new double[] { 1, 0, 1 }, matrix, new double[] { 1, 1, 0 });
        }
    }
}
