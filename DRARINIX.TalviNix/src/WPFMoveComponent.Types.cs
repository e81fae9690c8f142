/*
 * Declares the data shapes used by the move-component feature and wires its IFeatureUI interface
 * onto the CADFeatureBase base class. A small struct carries a three-axis displacement, one enum
 * names the input controls that can report focus, and another enum numbers the kinds of transform.
 * Every IFeatureUI member here is an explicit implementation whose body only forwards to the base
 * class member of the same name.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.Drivers;
using DRARINIX.CybeLor;
using DRARINIX.TalviNix.CCECADControls;
using Infragistics.Win.UltraWinTree;
using System.Web.UI.WebControls;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.TalviNix;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.WPFUserControls;

namespace DRARINIX.TalviNix
{
    public partial class WPFMoveComponent : CADFeatureBase, EnSuiteUIUtility.IFeatureUI, EnSuiteUIUtility.ICADFeature, EnSuiteUIUtility.ITreeEvents
    {
        #region Structures


        /// <summary>
        /// Groups one offset per axis into a value type, so a default instance is zero on all three
        /// axes.
        /// </summary>
        struct DisplacementVector
        {
            public double xDisplacement;
            public double yDisplacement;
            public double zDisplacement;
        }


        #endregion

        #region Enumerations

        /// <summary>
        /// Members have no explicit values, so they run from 0 to 6 in declaration order; inserting
        /// a member shifts every value after it.
        /// </summary>
        private enum ControlFocusInfo : int
        {
            BetweenTwoCoordCompNameComboBox,
            SourceCoordinateCtrl,
            DestinationCoordCtrl,
            AboutCoordCompNameComboBox,
            AboutCSysCoordinateCtrl,
            InSpecifiedDirectionComboBox,
            InSpecifiedDirectionControl
        }

        /// <summary>
        /// Values are fixed explicitly, from Translation = 0 through SpecifiedDir_Translation = 5,
        /// so reordering the members does not change their numbers.
        /// </summary>
        enum TRANSFORMTYPE
        {
            Translation = 0,
            RotationX = 1,
            RotationY = 2,
            RotationZ = 3,
            SpecifiedDir_Rotation = 4,
            SpecifiedDir_Translation = 5
        };

        #endregion

        #region method   string IFeatureUI.GetFeatureType()
        /// <summary>
        /// Explicit implementations are reachable only through an IFeatureUI reference, and calling
        /// through base uses the CADFeatureBase version even if this class declares its own.
        /// </summary>
        string EnSuiteUIUtility.IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }
        #endregion
        #region method   void IFeatureUI.OkButtonClicked()
        void EnSuiteUIUtility.IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }
        #endregion
        #region method   void IFeatureUI.CancelButtonClicked()
        void EnSuiteUIUtility.IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }
        #endregion
        #region method   void IFeatureUI.HelpButtonClicked()
        void EnSuiteUIUtility.IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }
        #endregion
        #region method   bool IFeatureUI.IsTreeFeatureTool()
        bool EnSuiteUIUtility.IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }
        #endregion
        #region method   int IFeatureUI.ValidateInput()
        /// <summary>
        /// Returns the base class result unchanged, with no checks of this dialog's controls added.
        /// </summary>
        int EnSuiteUIUtility.IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        #endregion
        #region instance property IDocument Document

        /// <summary>
        /// Both the getter and the setter go straight to base.Document, so the interface and the
        /// base class always see the same document.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IDocument EnSuiteUIUtility.IFeatureUI.Document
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

        #endregion
        #region method   bool IsSubToolbarMultiSelect()
        bool EnSuiteUIUtility.IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }
        #endregion
        #region method   bool ShowSubToolbar()
        bool EnSuiteUIUtility.IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }
        #endregion




    }
}
