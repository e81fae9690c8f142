using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayComponent
{
    public partial class OpenGlDisplayControl
    {
        /// <summary>How this control draws: immediate mode here; the core-profile control says CoreProfile.</summary>
        public virtual DISPLAYCONTROLPROFILE DisplayControlProfileType
        {
            get { return DISPLAYCONTROLPROFILE.IMMEDIATE_MODE; }
        }

        /// <summary>
        /// The renderer that builds a core-profile display's GL data (an ICADGL4Operations);
        /// none for the immediate-mode display.
        /// </summary>
        public object CADRenderer { get; set; }

        /// <summary>The view's right, up and toward-viewer axes in model space, as last drawn.</summary>
        public void GetCurrentTransformation(ref double[] x, ref double[] y, ref double[] z)
        {
            GlUtility.GetCurrentTransformation(ref x, ref y, ref z);
        }
    }
}
