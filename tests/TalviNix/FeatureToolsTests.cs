using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.TalviNix;
using Xunit;

namespace Tests.TalviNix
{
    public class FeatureToolsTests
    {
        /// <summary>Each measuring and information tool is created as a document creates it: by the dll and type name of its toolbar tool in the application profile.</summary>
        [Theory]
        [InlineData("Distance/Angle")]
        [InlineData("Fillet/Chamfer")]
        [InlineData("Geometric Information")]
        [InlineData("List of Faces")]
        [InlineData("Statistics")]
        [InlineData("Search Fillet")]
        [InlineData("Area / Perimeter")]
        [InlineData("Property Manager")]
        [InlineData("Delete Faces")]
        public void ToolOfTheProfileBuildsItsPanel(string toolName)
        {
            AppProfiles profile = AppProfiles.GetAppProfileObj();
            int id = int.Parse(profile.GetFeatureID(toolName));
            string dll = Path.Combine(Path.GetDirectoryName(typeof(CADFeatureBase).Assembly.Location), profile.GetAssemblyDll(id));

            IFeatureUI feature = ApplicationFeature.CreateFeature(dll, profile.GetAssemblyName(id), null);

            Assert.IsAssignableFrom<ICADFeature>(feature);
            Control panel = Assert.IsAssignableFrom<CADFeatureBase>(feature);
            Assert.True(CountControls(panel) > 6);
        }

        private static int CountControls(Control control)
        {
            int count = control.Controls.Count;
            foreach (Control child in control.Controls)
                count += CountControls(child);
            return count;
        }

        /// <summary>Coordinates are shown in the display unit with the document's decimal places; directions are not scaled.</summary>
        [Fact]
        public void CoordinatesAndDirectionsUseUnitAndDecimalPlaces()
        {
            Assert.Equal("1000.000, 2500.000, -3.142", CCECADFeatureUtility.GetCoordinateAsString(new[] { 1.0, 2.5, -0.0031416 }, 1000.0, 3));
            Assert.Equal("0.71, 0.00, -0.71", CCECADFeatureUtility.GetDirectionAsString(new[] { 0.7071, 0.0, -0.7071 }, 2));
        }

        /// <summary>Mass is shown in grams for millimetres and centimetres, pounds for inches, kilograms for metres; densities (kg/m³) convert to those units per cubic length unit.</summary>
        [Fact]
        public void MassUnitsAndDensityFollowTheLengthUnit()
        {
            Assert.Equal("gm", CCECADFeatureUtility.GetMassUnitasString(CCEUNITS.MILLIMETER));
            Assert.Equal("pounds", CCECADFeatureUtility.GetMassUnitasString(CCEUNITS.INCH));
            Assert.Equal("kg", CCECADFeatureUtility.GetMassUnitasString(CCEUNITS.METER));
            Assert.Equal(7.85e-3, 7850 * UnitConvert.GetDensityConversionFactor(CCEUNITS.MILLIMETER), 9);
            Assert.Equal(7.85, 7850 * UnitConvert.GetDensityConversionFactor(CCEUNITS.CENTIMETER), 9);
            Assert.Equal(0.28359, 7850 * UnitConvert.GetDensityConversionFactor(CCEUNITS.INCH), 4);
        }

        /// <summary>A material key "template//category//material" shows its material; its density is read from the template file.</summary>
        [Fact]
        public void MaterialKeyGivesNameAndDensity()
        {
            string file = Path.Combine(Path.GetTempPath(), "MyMaterialTypes.xml");
            File.WriteAllText(file, "<MyMaterials><MaterialTemplate Name=\"MY MATERIALS\"><MaterialCategory Category=\"Metals\"><Material><Name>Steel</Name><Density>7850</Density></Material></MaterialCategory></MaterialTemplate></MyMaterials>");
            MaterialsUtility.SetMyMaterialTypesXmlPath(file);

            Assert.Equal("Steel", MaterialsUtility.GetMaterialNodeName("MyMaterialTypes//Metals//Steel"));
            Assert.Equal("7850", MaterialsUtility.ObtainMaterialProperty("MyMaterialTypes//Metals//Steel", "Density"));
            Assert.Equal(string.Empty, MaterialsUtility.ObtainMaterialProperty("MyMaterialTypes//Metals//Gold", "Density"));
        }

        /// <summary>The box face normal to a direction touches the point that lies farthest along it.</summary>
        [Fact]
        public void BoxFaceOfTessellatedPointsAlongADirection()
        {
            ArrayList points = new ArrayList { new[] { 1.0, 0.0, 0.0 }, new[] { 4.0, 1.0, 0.0 }, new[] { -2.0, 3.0, 1.0 } };
            double distance = 0;

            double[] face = TesselationUtility.ObtainPointOnTesselationBBoxFace(new[] { 0.0, 0.0, 0.0 }, 10.0, new[] { 2.0, 0.0, 0.0 }, ref points, ref distance);

            Assert.Equal(new[] { 4.0, 0.0, 0.0 }, face);
            Assert.Equal(6.0, distance, 9);
        }
    }
}
