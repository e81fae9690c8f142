// Stand-in for the core-profile (GL4) display control of the model compare document, part of the
// product's GL4 renderer that is not rebuilt here. This build draws through the compatibility-profile
// display (013's OpenGlDisplayControl, which ModelCompareDocument creates), so nothing creates this
// control; like 013's CoreProfileGLControl it holds no shader programs, and it builds no GL objects.
using DRARINIX.DisplayComponent;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CCEGLTK
{
    public class CompareDisplayControlGL4 : CoreProfileGLControl
    {
        /// <summary>The uniform block indices handed to the renderer; none without shader programs.</summary>
        public ICCEUniformIndex UniformIndex
        {
            get { return null; }
        }

        /// <summary>Creates the renderer's GL objects for a document's root node.</summary>
        public void CreateGLOperationsObject(ITreeItem rootNode, CADDOCSUBTYPE docSubType)
        {
        }
    }
}
