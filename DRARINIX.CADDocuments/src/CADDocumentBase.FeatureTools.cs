using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// Members of the 3D document that the feature tools (TalviNix) set while their panel is open.
    /// </summary>
    public partial class CADDocumentBase
    {
        /// <summary>Shows or hides the units drop-down button under the model tree.</summary>
        public bool IsUnitsDropDownBtnVisible
        {
            get { return UnitsDropDownBtn.Visible; }
            set { UnitsDropDownBtn.Visible = value; }
        }

        /// <summary>The display control's core-profile renderer (none for the immediate-mode display).</summary>
        public object CADRenderer
        {
            get { return DisplayControl.CADRenderer; }
        }

        /// <summary>
        /// Rebuilds the model's core-profile (GL4) data from the tree after a tool dropped it with
        /// DeleteGLData; the immediate-mode display keeps none.
        /// </summary>
        public void RecreateGLData()
        {
            ICADGL4Operations renderer = CADRenderer as ICADGL4Operations;
            ICoreProfileDisplayControl display = DisplayControl as ICoreProfileDisplayControl;
            if (renderer == null || display == null)
                return;
            CCEGLRenderData renderData = renderer.DocumentGLRenderTable as CCEGLRenderData;
            (GetTree().Nodes[0] as DRARINIXTreeNode).CreateGLData(null, display.ShaderList, display.ShaderList[ShaderProgramCategory.Model], ref renderData, null);
        }

        /// <summary>True when the document's display draws through the core profile (GL4).</summary>
        public bool IsDocumentInCoreProfileMode()
        {
            return DisplayControl.DisplayControlProfileType == DISPLAYCONTROLPROFILE.CoreProfile;
        }

        /// <summary>
        /// Opens a new document named newDocName and copies existingNode's object folders (and
        /// its components') into it, without building its tree yet: the caller rewrites the
        /// copied objects and then builds the tree with CreateNodeInNewExchange.
        /// </summary>
        public void CreateNewDocAndCopyObjFolders(FileItemNode existingNode, string newDocName, ref CADDocumentBase newDocument)
        {
            OpenDocumentNewNode(FileDialogs.RemoveInvalidCharacters(newDocName), ref newDocument);
            MelveTor.MelveTor newDocExchObj = newDocument.GetMelveTorObject();
            newDocExchObj.xmlmanager.LoadBasicXmls();
            CreateNewDocumentContents(existingNode.OriginalDataObject as FileItemObject, existingNode.GetEsDataObject(), newDocExchObj);
        }

        /// <summary>
        /// Builds the tree of a document's exchange from its startup object (reading all its
        /// objects first when readAllObjects) and returns its root file node.
        /// </summary>
        public FileItemNode CreateNodeInNewExchange(MelveTor.MelveTor newDocExchangeObj, DRARINIXProgress progress, bool readAllObjects, FileItemNode existingNode)
        {
            if (readAllObjects)
                newDocExchangeObj.ReadAllObjects();
            if (objInteropMgr == null)
                CreateInteropMgrObject();
            FileItemNode newRootNode = null;
            newDocExchangeObj.ProcessStartUpObject(ref newRootNode, objInteropMgr, progress);
            return newRootNode;
        }
    }
}
