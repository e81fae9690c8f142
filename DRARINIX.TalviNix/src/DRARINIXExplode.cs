/*
 * Builds an exploded copy of the open assembly as a new document. Initialize copies the root file
 * node into a new document and computes the centre of gravity of all its bodies. It then walks the
 * copied tree and gives each non-assembly node a local matrix that moves it by its own centre's
 * offset from that total centre. Finally it attaches the tree and registers the document. The
 * IFeatureUI members only forward to the base class.
 */
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Drivers;

using PLMComponents.Parasolid;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    internal class DRARINIXExplode : CADFeatureBase, IFeatureUI, ICADFeature
    {
        public DRARINIXExplode()
        {
        }
        private void OpenExplodeDocument()
        {
            // The tree's first node must be a FileItemNode; otherwise fNode is null and GetName
            // throws.
            DRARINIX.MelveTor.FileItemNode fNode = CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.FileItemNode;
            string sFileName = fNode.GetName();
            // For a root named "Gear", the new document is named "Gear_Exploded.ES3D".
            sFileName += "_Exploded.ES3D";

            DRARINIX.CADDocuments.CADDocumentBase newCADDoc = null;

            // newCADDoc is filled in through the ref argument and is used further down, so it must
            // be set by this call.
            DRARINIX.MelveTor.FileItemNode NewlyCreatedRootNode = CADDocument.CreateNewDocumentFromExistingFileNode(fNode, sFileName, ref newCADDoc);

            NewlyCreatedRootNode.DisplayBBoxComputationAlone();
            DRARINIXTransBodyList body_list = new DRARINIXTransBodyList();
            // The total centre is computed before any node gets a matrix. The collected bodies are
            // deleted once it is computed, because only the vector is kept.
            VECTOR_t CG_Total = PsUtility.GetC_of_G(GetBodiesOfFileNode(NewlyCreatedRootNode, ref body_list));
            body_list.DeleteAllBodies();
            body_list = null;

            // The new root is passed as both trees, so the walk reads from and writes to the
            // copied tree alone.
            ApplyExplodeTransformation(NewlyCreatedRootNode, NewlyCreatedRootNode, CG_Total);

            // make it as document as well
            newCADDoc.ChildNode = NewlyCreatedRootNode;
            newCADDoc.DocumentState = DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.FILE_OPENED;

            CADDocument.AddDocument(newCADDoc as IDocument);
        }

        /// <summary>
        /// The walk is recursive and depth-first. Children of the two nodes are paired by index, so
        /// both trees must have the same shape. Assembly nodes get no matrix; only their
        /// non-assembly descendants do.
        /// </summary>
        void ApplyExplodeTransformation(DRARINIX.MelveTor.FileItemNode fNode, DRARINIX.MelveTor.FileItemNode NewlyCreatedNode, VECTOR_t CG_Total)
        {

            if (!fNode.IsAssembly)
            {
                TRANSF_sf_t transf = GetExplodeTransf(fNode, CG_Total);
                double[,] local_matrix = new double[4, 4];

                CopyFromPSTransfMatrix(transf, ref local_matrix);

                // change the local matrix of newly created node
                NewlyCreatedNode.UpdateLocalMatrix(local_matrix);
            }

            for (int i = 0; i < fNode.Nodes.Count; i++)
            {
                DRARINIX.MelveTor.FileItemNode ChildFNode = fNode.Nodes[i] as DRARINIX.MelveTor.FileItemNode;

                // A child that is not a FileItemNode is skipped, but the index still pairs the
                // remaining children by position.
                if (ChildFNode != null)
                {
                    ApplyExplodeTransformation(ChildFNode, NewlyCreatedNode.Nodes[i] as DRARINIX.MelveTor.FileItemNode, CG_Total);
                }
            }
        }

        /// <summary>
        /// The explode move of a part: a translation by the offset of the part's centre of
        /// gravity from the assembly's (CG_Total), so each part ends twice as far from the
        /// assembly's centre as it was.
        /// </summary>
        TRANSF_sf_t GetExplodeTransf(DRARINIX.MelveTor.FileItemNode fNode, VECTOR_t CG_Total)
        {
            DRARINIXTransBodyList body_list = new DRARINIXTransBodyList();
            VECTOR_t CG_Part = PsUtility.GetC_of_G(GetBodiesOfFileNode(fNode, ref body_list));
            body_list.DeleteAllBodies();

            TRANSF_sf_t transf = new TRANSF_sf_t();
            // Sets the identity diagonal; all other entries stay 0, so only the translation column
            // is set. For example, CG_Part (3,0,0) and CG_Total (1,0,0) give matrixI0J3 = 2, a
            // move of 2 along x.
            transf.matrixI0J0 = transf.matrixI1J1 = transf.matrixI2J2 = transf.matrixI3J3 = 1.0;
            unsafe
            {
                transf.matrixI0J3 = CG_Part.coord[0] - CG_Total.coord[0];
                transf.matrixI1J3 = CG_Part.coord[1] - CG_Total.coord[1];
                transf.matrixI2J3 = CG_Part.coord[2] - CG_Total.coord[2];
            }
            return transf;
        }

        /// <summary>
        /// Entry matrixIrJc is copied to matrix[r, c], so the translation lands in column 3. A null
        /// matrix is replaced with a new 4x4 array.
        /// </summary>
        void CopyFromPSTransfMatrix(TRANSF_sf_t transf_sf, ref double[,] matrix)
        {
            if (matrix == null)
            {
                matrix = new double[4, 4];
            }

            matrix[0, 0] = transf_sf.matrixI0J0;
            matrix[0, 1] = transf_sf.matrixI0J1;
            matrix[0, 2] = transf_sf.matrixI0J2;
            matrix[0, 3] = transf_sf.matrixI0J3;

            matrix[1, 0] = transf_sf.matrixI1J0;
            matrix[1, 1] = transf_sf.matrixI1J1;
            matrix[1, 2] = transf_sf.matrixI1J2;
            matrix[1, 3] = transf_sf.matrixI1J3;

            matrix[2, 0] = transf_sf.matrixI2J0;
            matrix[2, 1] = transf_sf.matrixI2J1;
            matrix[2, 2] = transf_sf.matrixI2J2;
            matrix[2, 3] = transf_sf.matrixI2J3;

            matrix[3, 0] = transf_sf.matrixI3J0;
            matrix[3, 1] = transf_sf.matrixI3J1;
            matrix[3, 2] = transf_sf.matrixI3J2;
            matrix[3, 3] = transf_sf.matrixI3J3;
        }

        #region Overriden ECADBase Methods

        public void ReDraw() { }

        public void Initialize()
        {
            // All the work happens here, and the feature is reset straight afterwards, so the tool
            // does not wait for OK.
            OpenExplodeDocument();

            CADDocument.ResetFeature();
        }

        public void End()
        {
        }

        public string GetFeatureName()
        {
            return "Explode Assembly";
        }

        /// <summary>
        /// Each explicit IFeatureUI member calls the CADFeatureBase method of the same name.
        /// </summary>
        string IFeatureUI.GetFeatureType() { return base.GetFeatureType(); }
        void IFeatureUI.OkButtonClicked() { base.OkButtonClicked(); }
        void IFeatureUI.CancelButtonClicked() { base.CancelButtonClicked(); }
        void IFeatureUI.HelpButtonClicked() { base.HelpButtonClicked(); }
        bool IFeatureUI.HasUI() { return base.HasUI(); }
        bool IFeatureUI.IsFeatureUIDocked() { return base.IsFeatureUIDocked(); }
        bool IFeatureUI.IsTreeFeatureTool() { return base.IsTreeFeatureTool(); }
        int IFeatureUI.ValidateInput() { return base.ValidateInput(); }
        EnSuiteUIUtility.IDocument IFeatureUI.Document { get => base.Document; set => base.Document = value; }
        string IFeatureUI.GetSubToolbar() { return base.GetSubToolbar(); }
        string IFeatureUI.GetDisplayTitle() { return base.GetDisplayTitle(); }
        int IFeatureUI.GetFeatureUIHeight() { return base.GetFeatureUIHeight(); }
        bool IFeatureUI.IsSubToolbarMultiSelect() { return base.IsSubToolbarMultiSelect(); }
        bool IFeatureUI.ShowSubToolbar() { return base.ShowSubToolbar(); }
        void IFeatureUI.SetSubOption(string subOption, bool checkedState) { base.SetSubOption(subOption, checkedState); }
        #endregion
    }
}
