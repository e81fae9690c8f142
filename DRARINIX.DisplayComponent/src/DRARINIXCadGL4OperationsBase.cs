// Stand-in for the base of the product's core-profile (GL4) renderers, which are not rebuilt: the
// display of this build is the compatibility-profile one and sets no GL4 renderer as its CADRenderer,
// so nothing derives from this class here; the tools' GL4 branches that cast to it are not taken.
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayComponent
{
    public abstract class DRARINIXCadGL4OperationsBase : ICADGL4Operations
    {
        public abstract ICCEGLDataTable DocumentGLRenderTable { get; }

        public abstract void AppendGLData(ITreeItem parentNode, ITreeItem node);

        public abstract void ProcessBufferData(ITreeItem node, ICCEUniformIndex uniformIndex);
    }
}
