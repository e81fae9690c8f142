/*
 * Creates a bill-of-materials document for an assembly when the feature is initialized, and
 * otherwise does nothing. Initialize reads the document assigned through the Document property, so
 * that property must be set first. It inspects the direct children of the document's first tree
 * node, and asks the main application to create and add a BILLOFMATERIALS document only if one of
 * those children is a tree-type node. The remaining interface members report no dialog, no
 * sub-toolbar and no core-profile support.
 */
using System;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CADDocuments;

namespace DRARINIX.TalviNix
{
    public class CCEBOM:IFeatureUI
    {
        /// <summary>
        /// Set only through the Document property and read by Initialize; it stays null until a
        /// caller assigns it.
        /// </summary>
        private IDocument m_pdocument = null;
        public CCEBOM()
        {
        }

        #region IFeature Members
        public void ReDraw()
        {
        }

        public void Initialize()
        {
            // The document must be a CADDocumentBase whose tree is an UltraTree with at least one
            // node; a null document or an empty tree makes the next line throw.
            CADDocumentBase pdocument = this.Document as CADDocumentBase;
            // Only the first top-level node is treated as the root; if it is not a
            // DRARINIXTreeNode, the as-cast yields null and no bill of materials is made.
            DRARINIX.MelveTor.DRARINIXTreeNode proot = ((Infragistics.Win.UltraWinTree.UltraTree)pdocument.GetTree()).Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;
            if (proot != null)
            {
                Int32 nsubs = proot.Nodes.Count;
                // A root with no children is never an assembly, so nothing is created.
                if (nsubs > 0)
                {
                    bool isAssembly = false;
                    // A component (a file node, NODETYPE_TREE) among the root's direct children
                    // makes the document an assembly; a part's children are its bodies.
                    for (int i = 0; i < nsubs; i++)
                    {
                        // Each child is assumed to implement ITreeNode; a child that does not
                        // gives null here, and the call on the next line throws.
                        UnifiedInterop.ITreeNode pnode = proot.Nodes[i] as UnifiedInterop.ITreeNode;
                        if (pnode.GetNodeType() == UnifiedInterop.NODETYPE.NODETYPE_TREE)
                        {
                            isAssembly = true;
                            break;
                        }
                    }

                    if (isAssembly == true)
                    {
                        // The source document is the only creation parameter, so the bill of
                        // materials is built from this document.
                        object[] parameters = new object[] { pdocument };

                        IAppInterface pappinter = pdocument.MainApplication;

                        IDocument pdoc = pappinter.CreateDocument(DOCUMENTTYPE.BILLOFMATERIALS, parameters);
                        if (pdoc != null)
                        {
                            // The new document is registered only when creation returned one; a
                            // null result is silently ignored.
                            pappinter.AddDocument(pdoc);
                        }
                    }
                }
            }
        }

        public string GetFeatureName()
        {
            return "CCEBOM";
        }

        public void End()
        {
        }

        #endregion



        #region IFeatureUI Member

        public string GetFeatureType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void OkButtonClicked()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CancelButtonClicked()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void HelpButtonClicked()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool HasUI()
        {
            // This and the next two members report that the feature has no dialog, no docked panel
            // and is not a tree tool.
            return (false);
        }

        public bool IsFeatureUIDocked()
        {
            return (false);
        }

        public bool IsTreeFeatureTool()
        {
            return (false);
        }

        public int ValidateInput()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IDocument Document
        {
            get
            {
                return m_pdocument;
            }
            set
            {
                m_pdocument = value;
            }
        }

        public string GetSubToolbar()
        {
            return (null);
        }

        public bool ShowSubToolbar()
        {
            return (false);
        }

        public string GetDisplayTitle()
        {
            return (null);
        }

        public int GetFeatureUIHeight()
        {
            // Zero height matches having no feature UI.
            return (0);
        }

        public bool IsSubToolbarMultiSelect()
        {
            return (false);
        }

        public void SetSubOption(string subOption, bool checkedState)
        {
        }

        public void Redraw_CoreProfile()
        {
        }

        public bool IsSupportedInCoreProfileMode()
        {
            return false;
        }

        #endregion
    }
}
