using System.ComponentModel;
using System.Windows.Forms;

using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.TalviNix
{
    public sealed partial class DRARINIXBoundingBox : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DRARINIXTabControl drarinixBBoxTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private DRARINIXGroupBox drarinixBBoxSelCSysGroupBox;
        private DRARINIXButton closeButton;
        private DRARINIXPanel drarinixBoundingBoxAboutCsysPanel;
        private TalviNix.CCECADControls.DRARINIXPickCtrl drarinixBoundingBoxSelCSysEntityPickCtrl;
        private DRARINIXPanel drarinixBoundingBoxSpecDirPanel;
        private TalviNix.CCECADControls.DRARINIXDirectionCtrl BBoxSpecDirDirectionCtrl1;
        private TalviNix.CCECADControls.DRARINIXDirectionCtrl BBoxSpecDirDirectionCtrl2;
        private TalviNix.CCECADControls.DRARINIXPickCtrl drarinixBBoxSpecifiedDirEntityPickCtrl;
        private DRARINIXGroupBox CSysGBox;
        private DRARINIXGroupBox BBoxSelTransperancyGBox;
        private DRARINIXSliderControl BBoxSelSliderCtrl;
        private DRARINIXComboBox CSysComboBox;
        private DRARINIXGroupBox BBoxSpecTransGBox;
        private DRARINIXSliderControl BBoxSpecSliderCtrl;
        private DRARINIXLabel drarinixLabel1;
        private DRARINIXLabel drarinixLabel2;
        private DRARINIXGroupBox BBoxSelComponentGBox;
        private DRARINIXComboBox BBoxSelComponentCBox;
        private DRARINIXGroupBox BBoxSpecComponentGBox;
        private DRARINIXComboBox BBoxSpecComponentCBox;
        private DRARINIXLabel BBoxabtCSysHeaderLabel;
        private DRARINIXLabel BBoxabtSpecDirHeaderLbl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private DRARINIXGroupBox drarinixGroupBox1;
        private DRARINIXGroupBox drarinixGroupBox4;
        private DRARINIXLabel drarinixLabel4;
        private DRARINIXSliderControl drarinixPtCloudDocBBoxSliderCtrl;
        private DRARINIXLabel ptCloudBBoxHeaderLabel;
        private DRARINIXButton ptCloudBBoxCloseBtn;
        private DRARINIXGroupBox drarinixGroupBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private DRARINIXEditBox BBoxVolabtCsysEditBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private DRARINIXEditBox partVolabtCsysEditBox;
        private DRARINIXGroupBox drarinixGroupBox3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private DRARINIXEditBox partVolabtDirEditBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private DRARINIXEditBox BBoxVolabtDirEditBox;
        private DRARINIXGroupBox drarinixGroupBox5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private DRARINIXEditBox partVolabtGlobalCSysEdtBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private DRARINIXEditBox BBoxVolabtGlobalCSysEdtBox;

        private DRARINIXToolTip bBoxTooltip;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipInfo boxVolToolTipInfo;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipInfo partVolToolTipInfo;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipInfo globalCsysboxVolToolTipInfo;

        private DRARINIXButton bboxcloseButton;
        
        // string and variables
        string m_StrDirX;
        string m_StrDirY;
        string m_StrDirZ;
        string m_strVolume;
        string m_sPartVolume;

        string[] BBoxXYZValues;
        double m_dPartVolume;
        double m_dBoxVolume;
        double m_dLinearConversionFact;

        int m_iDocumentPrecession;
        System.Collections.ArrayList m_CSysNodeList;
        System.Collections.ArrayList m_FileItemNodeList;
        DRARINIXTree m_DocumentTree;
        bool m_bIsAssembly;
        DRARINIX.MelveTor.RefCoordSysNode globalCSys = null;

        // initialise bottom point index
        private int m_iBottomPtIndex = 0;
        private double m_dOriginalTextWidth = 0.0;
        private const int m_iArrowPixels = 65;
        private double m_dDiagonalLength = 0.0;

        MouseFocus focus;
        DRARINIX.MelveTor.RefCoordSysNode m_SelectedCsys = null;
        DRARINIX.MelveTor.DRARINIXTreeNode m_SelectedEntity = null;
        DRARINIX.MathUtil.EsAxis1 m_pickDirArrowX = null;
        DRARINIX.MathUtil.EsAxis1 m_pickDirArrowZ = null;
        double m_dTransparency = 0.0;
        bool m_bRetainBtmPoint = false;

        DRARINIX.DisplayUtility.DottedLineParams m_DottedLnParam = new DRARINIX.DisplayUtility.DottedLineParams();
        #region VBO stuffs
        DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.VboDetails m_BoxFaceVbo = null;
        DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.VboDetails m_BoxEdgeVbo = null;
        DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.VaoDetails m_BoxFaceVao = null;
        DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.VaoDetails m_BoxEdgeVao = null;
        #endregion
    }
}
