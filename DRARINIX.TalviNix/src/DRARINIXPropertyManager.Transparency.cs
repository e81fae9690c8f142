using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXPropertyManager
    {
        /// <summary>
        /// After a face's transparency changed, the root file's cached transparency status is
        /// dropped, so the next draw sorts the node's faces into the opaque or transparent pass again.
        /// </summary>
        private void ReSetTransparencyBit(CybeLor.EntityItemNode entNode, bool bIsTransp)
        {
            (entNode.RootNode as MelveTor.FileItemNode).ResetTransparencyStatusFlag();
        }

        /// <summary>As ReSetTransparencyBit, after the node's faces lost their overrides.</summary>
        private void ReSetFaceTransparencyInNode(CybeLor.EntityItemNode entNode)
        {
            (entNode.RootNode as MelveTor.FileItemNode).ResetTransparencyStatusFlag();
        }

        /// <summary>Rebuilds the document's face lists, so the transparent and opaque passes follow the node.</summary>
        private void SetUpGLTranspInfo(CybeLor.EntityItemNode entNode)
        {
            CADDocument.RegenerateGL(ENTITYTYPE.ENTITYTYPE_FACE);
        }
    }
}
