using System;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Drawing;
using Infragistics.Win.UltraWinListView;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;

using System.Linq;







namespace DRARINIX.TalviNix
{
    public partial class DRARINIXWallThickness : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        private enum SelectedEntity
        {
            Point, Face, Body, None = Point
        };

        /// <summary>
        /// Continuous shading keeps one value per colour stop between the maximum and the minimum
        /// thickness.
        /// </summary>
        private struct ContinousColorValues
        {
            public double MAXVal, CYAN, GREEN, YELLOW, MINVal;
        }
        /// <summary>
        /// Banded shading keeps the start of each colour band, so each band runs from its start
        /// value to the next one.
        /// </summary>
        private struct DiscreteColorValues
        {
            public double MAXVal, CYANColorStart, GREENColorStart,
                YELLOWColorStart, REDColorStart, MINVal;
        }

        /// <summary>
        /// A thickness note pairs one thickness value with the model location where it is placed.
        /// </summary>
        private struct DisplayNote
        {
            public double thicknessVal;
            /// <summary>
            /// Location is an array reference, so copying a DisplayNote shares this array rather
            /// than duplicating it.
            /// </summary>
            public double[] Location;
        }

        /// <summary>
        /// Get the feature type
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            // These members are explicit interface implementations, so they can be reached only
            // through an IFeatureUI reference. Each one forwards to the matching CADFeatureBase
            // member.
            return base.GetFeatureType();
        }

        /// <summary>
        /// Called when ok button is clicked
        /// </summary>
        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        /// <summary>
        /// Called when cancel button is clicked 
        /// </summary>
        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        /// <summary>
        /// Called when help button is clicked
        /// </summary>
        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        /// <summary>
        /// Return true if UI needs to be docked
        /// </summary>
        bool IFeatureUI.IsFeatureUIDocked()
        {
            return base.IsFeatureUIDocked();
        }

        /// <summary>
        /// Return true if UI is a tree feature tool
        /// </summary>
        Boolean IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        /// <summary>
        /// Validate the input from the UI
        /// </summary>
        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Set and get the CAD document
        /// </summary>
        IDocument IFeatureUI.Document
        {
            // The document is stored only on the base class, so the interface view and the base
            // view always hold the same document.
            get { return base.Document; }
            set { base.Document = value; }
        }

        /// <summary>
        /// Return true if the sub-toolbar attached to the UI is multi-select
        /// </summary>
        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }
    }
}
