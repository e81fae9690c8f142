/*
 * Lets CreateCSys be driven through IFeatureUI by implementing each interface member explicitly
 * and passing the call or property access straight to the same member of CADFeatureBase. It also
 * declares two private enums that give fixed integer codes for reference entity kinds and
 * transform kinds.
 */
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using System;
using System.Windows.Forms;
using DRARINIX.CybeLor;


namespace DRARINIX.TalviNix
{
    public partial class CreateCSys : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region IFeatureUI Memebers
        /// <summary>
        /// Being explicit, these members are reached only through an IFeatureUI reference, and each
        /// one calls base so the CADFeatureBase behaviour is what runs.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();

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
            return base.IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Both get and set go straight to the base property, so no separate document state is kept
        /// here.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IDocument IFeatureUI.Document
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

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }
        #endregion

        #region Enum
        /// <summary>
        /// Values are explicit so the integer codes stay fixed if members are reordered; NONE is 0,
        /// which is also the value of an uninitialised field of this type.
        /// </summary>
        private enum REFENTITYTYPE
        {
            NONE = 0,
            CSYS = 1,
            AXIS = 2,
            PLANE = 3,
            POINT = 4
        };

        /// <summary>
        /// Translation is 0 and so the default; the three axis rotations follow as 1 to 3.
        /// </summary>
        private enum TRANSFORMTYPE
        {
            Translation = 0,
            RotationX = 1,
            RotationY = 2,
            RotationZ = 3
        };
        #endregion
    }
}
