/*
 * Declares the search-option enums for the delete-features tool and implements IFeatureUI by
 * forwarding every member to the same-named member of CADFeatureBase, so the behaviour stays in
 * the base class.
 */
using DRARINIX.EnSuiteUIUtility;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using DRARINIX.LorlaLio;
using DRARINIX.DisplayUtility;
using DRARINIX.DraveTia;
using DRARINIX.CoreProfileDisplayUtility;
using Infragistics.Win;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXDeleteFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        /// <summary>
        /// Members take implicit values 0 to 3 in order, so an unset field of this type reads as
        /// EqualTO.
        /// </summary>
        enum FEATURE_SEARCH_OPTION
        {
            EqualTO,
            LessThanOrEqualTo,
            GreateThanOrEqualTo,
            EqualToSelected
        }

        enum HOLE_SEARCH_TYPE
        {
            ALL_HOLES,
            SELECTED_FACE,
            SELECTED,
            WITH_DIAMETER,
            WITH_DEPTH,
            WITH_TAPER_ANGLE,
            ALL_HOLES_WITH_TAPER_ANGLE,
            // The holes the user picked.
            SELECTED_HOLES = SELECTED,
            /// <summary>
            /// This alias shares value 1 with SELECTED_FACE, and SELECTED_HOLES shares 2 with
            /// SELECTED, so a switch cannot hold separate case labels for each pair.
            /// </summary>
            WITH_USER_SELECTED_HOLES = SELECTED_FACE,
        }

        enum FILLET_SEARCH_TYPE
        {
            ALL_FILLETS,
            ALL_FILLETS_WITH_RADIUS,
            SELECTED
        }

        enum FACE_FEATURE_SEARCH_TYPE
        {
            /// <summary>
            /// PMI_FEATURE below shares this value 0, so both names compare equal.
            /// </summary>
            AUTO_SELECT_FEATURE,
            FEATURES_ON_SELECTED_FACE,
            SELECTED_FACES_ONLY,
            // The feature found from one picked face.
            PMI_FEATURE = AUTO_SELECT_FEATURE,
        }

        enum FocusInfo
        {
            /// <summary>
            /// Starting at 1 leaves the zero value of this enum without a name.
            /// </summary>
            FaceCntl = 1,
        }

        #region IFeatureUI Members

        string IFeatureUI.GetFeatureType()
        {
            return (base.GetFeatureType());
        }

        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return (base.IsTreeFeatureTool());
        }

        int IFeatureUI.ValidateInput()
        {
            return (base.ValidateInput());
        }

        /// <summary>
        /// Both accessors go straight to the base Document, so a value set through the interface is
        /// what the base class reads.
        /// </summary>
        IDocument IFeatureUI.Document
        {
            get
            {
                return (base.Document);
            }
            set
            {
                base.Document = value;
            }
        }
        #endregion

        #region ICADFeature Members--------
        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }
        #endregion
    }
}
