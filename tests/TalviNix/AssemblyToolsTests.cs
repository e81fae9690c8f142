using System.IO;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.TalviNix;
using Xunit;

namespace Tests.TalviNix
{
    public class AssemblyToolsTests
    {
        /// <summary>Each assembly, annotation and coordinate-system tool with a WinForms panel is created as a document creates it, by the dll and type name of its toolbar tool in the application profile, and builds its panel.</summary>
        [Theory]
        [InlineData("Annotations")]
        [InlineData("Create Coordinate System")]
        [InlineData("Flatten Assembly")]
        [InlineData("Multibody to Assembly")]
        [InlineData("Insert Component")]
        [InlineData("Move Component")]
        [InlineData("Assembly Relations")]
        [InlineData("Cope And Drag")]
        public void ToolOfTheProfileBuildsItsPanel(string toolName)
        {
            AppProfiles profile = AppProfiles.GetAppProfileObj();
            int id = int.Parse(profile.GetFeatureID(toolName));
            string dll = Path.Combine(Path.GetDirectoryName(typeof(CADFeatureBase).Assembly.Location), profile.GetAssemblyDll(id));

            IFeatureUI feature = ApplicationFeature.CreateFeature(dll, profile.GetAssemblyName(id), null);

            using (Control panel = Assert.IsAssignableFrom<CADFeatureBase>(feature))
                Assert.True(CountControls(panel) > 6);
        }

        private static int CountControls(Control control)
        {
            int count = control.Controls.Count;
            foreach (Control child in control.Controls)
                count += CountControls(child);
            return count;
        }
    }
}
