using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Summary description for DRARINIXShowDetail.
    /// </summary>
    public class DRARINIXShowDetail : CADFeatureBase, IFeatureUI, ICADFeature
    {
        private System.ComponentModel.IContainer components;

        public DRARINIXShowDetail()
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
            // Any other document type skips loading and failure reporting; the display is still
            // refreshed below.
            var doc = CADDocument as LargeAssemblyDocument;
            if (doc != null)
            {
                // Starts empty; the same variable carries whatever ProcessRootComponent gathers on
                // to ShowLoadFailureMessage.
                List<DRARINIX.CADDocuments.LargeAssemblyDocument.FailureDetails> failureDetails = new List<DRARINIX.CADDocuments.LargeAssemblyDocument.FailureDetails>();
                // Passed by ref, so the method may replace the list as well as fill it; the code
                // after uses whatever instance it leaves.
                doc.ProcessRootComponent(ref failureDetails);
                // Must follow ProcessRootComponent, since it reports the failures that call
                // recorded. Also by ref, so it too may swap the instance.
                doc.ShowLoadFailureMessage(ref failureDetails);

                // Clear empties the list object itself, so any other holder of the same instance
                // also sees it empty from here on.
                failureDetails.Clear();
                failureDetails = null;
            }

            //Refreshes the tree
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
            return "Show Detail";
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

        /// <summary>
        /// Get and set pass straight through to the base Document, so the interface and the base
        /// share one value.
        /// </summary>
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
