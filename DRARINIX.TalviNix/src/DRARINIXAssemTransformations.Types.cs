using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using DRARINIX.MelveTor;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.CADDocuments;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using DRARINIX.CybeLor;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXAssemTransformations : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Specifies the focus position of the feature dialog.
        /// </summary>
        private enum ControlFocusInfo
        {
            /// <summary>
            /// Values index the controls of the dialog in focus order, so renumbering changes which
            /// control receives focus.
            /// </summary>
            BetweenTwoCoordCompNameComboBox = 0,
            SourceCoordinateCtrl = 1,
            DestinationCoordCtrl = 2,
            AboutCoordCompNameComboBox = 3,
            AboutCSysCoordinateCtrl = 4,
            /// <summary>
            /// The two specified-direction entries come last, after the between-two-coordinates and
            /// about-coordinate-system groups.
            /// </summary>
            InSpecifiedDirectionComboBox = 5,
            InSpecifiedDirectionControl = 6,
        }
        /// <summary>
        /// Holds a translation vector
        /// </summary>
        private struct DisplacementVector
        {
            /// <summary>
            /// Displacement value in X direction
            /// </summary>
            public double xDisplacement;
            /// <summary>
            /// Displacement value in Y direction
            /// </summary>
            public double yDisplacement;
            /// <summary>
            /// Displacement value in Z direction
            /// </summary>
            public double zDisplacement;
        }
        /// <summary>
        /// Defines the types of transformation supported by the Feature Dialog.
        /// </summary>
        private enum TRANSFORMTYPE
        {
            /// <summary>
            /// Translation uses a DisplacementVector; the three Rotation entries turn about the
            /// fixed X, Y or Z axis.
            /// </summary>
            Translation,
            RotationX,
            RotationY,
            RotationZ,
            /// <summary>
            /// Specified-direction entries rotate or translate along a user-chosen direction rather
            /// than a fixed axis.
            /// </summary>
            SpecifiedDir_Rotation,
            SpecifiedDir_Translation
        }
    }
}
