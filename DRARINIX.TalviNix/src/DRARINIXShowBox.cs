using System;
using System.ComponentModel;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Summary description for DRARINIXShowBox.
    /// </summary>
    public class DRARINIXShowBox : CADFeatureBase, IFeatureUI, ICADFeature
    {
        private System.ComponentModel.IContainer components;

        public DRARINIXShowBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// This function returns true if the ICADFeature Object is of type itfToolBar
        /// and returns false if the ICADFeature Object is of type itfTree
        /// </summary>
        public bool IsTreeFeatureTool()
        {
            // True, so this feature is offered as a toolbar tool.
            return true;
        }

        /// <summary>
        /// This function is not called and need not be implemented
        /// </summary>
        public void ReDraw() { }

        /// <summary>
        /// This function is called to initialise
        /// </summary>
        public void Initialize()
        {
            // The cast yields null for any other document type; then only the display refresh
            // below runs, without showing boxes.
            var doc = CADDocument as LargeAssemblyDocument;
            if (doc != null)
            {
                // Only the first top-level node of the tree is boxed, taken as the root assembly.
                // The direct cast throws if GetTree returns something other than an UltraTree, and
                // the tree must hold at least one node; if that node is not a FileItemNode,
                // ShowBox receives null.
                doc.ShowBox(((Infragistics.Win.UltraWinTree.UltraTree)CADDocument.GetTree()).Nodes[0] as DRARINIX.MelveTor.FileItemNode);
                // Runs after ShowBox, so it processes the state ShowBox leaves on the document.
                doc.ProcessForDisplay();
            } //Refreshes the tree
            ((DocumentBase)CADDocument).RefreshDisplay();
        }

        /// <summary>
        /// This function is called to finish the action -> No processing
        /// </summary>
        public void End()
        {
            //Ends the action
        }

        /// <summary>
        /// This function is called when the current object returned is of type itfToolBar
        /// </summary>
        /// <returns> The feature name as it should appear in the toolbar</returns>
        public string GetFeatureName()
        {
            return "Show Box";
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not on the finalizer path where
            // disposing is false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #region IFeatureUI Members

        /// <summary>
        /// The IFeatureUI members are implemented explicitly and each forwards to CADFeatureBase,
        /// so callers through the interface get the base behaviour unchanged.
        /// </summary>
        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.HasUI()
        {
            return base.HasUI();
        }

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsFeatureUIDocked()
        {
            return base.IsFeatureUIDocked();
        }

        DRARINIX.EnSuiteUIUtility.IDocument DRARINIX.EnSuiteUIUtility.IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
            }
        }

        int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        int DRARINIX.EnSuiteUIUtility.IFeatureUI.GetFeatureUIHeight()
        {
            return base.GetFeatureUIHeight();
        }

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }

        #endregion
    }
}
