/*
 * Searches the visible solid bodies of the CAD document for fillet faces or holes, filters them by
 * a value and a comparison chosen in the panel, highlights the matches, and can export the holes
 * to a CSV file. SetSubOption picks the mode by writing Fillets or Holes into the header label,
 * and every later step reads that text as the mode flag. The Search handler collects the bodies,
 * runs FindFillets or FindDetails on each to fill a result list, then adds every stored face to
 * the document selection. PickedEntity fills the spin value from a picked face, and the combo and
 * value handlers keep Search and Save in step.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DRARINIX.Drivers;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.EnSuiteUIUtility;
using PLMComponents.Parasolid.PK_.Unsafe;
using UnifiedInterop;
using Pair = System.Web.UI.Pair;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXSearchFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        /// <summary>
        /// Screen scale factor, set once in the constructor and read only by Dpi.
        /// </summary>
        double aspectRatio;
        /// <summary>
        /// One found fillet: the native array of blend face tags and the body node those faces
        /// belong to. HighlightFillets pairs each tag with the node to select it.
        /// </summary>
        private struct BlendResultStruct
        {
            public EntityItemNode bodyNode;
            public FACE.array_t blend_faceset;
        }
        /// <summary>
        /// One matched hole: its face set and detail record from the details search, the owning
        /// body node, and a diameter from GetHoleDetail. HighlightHoles and GetCSVString read the
        /// face set.
        /// </summary>
        private struct DetailResultStruct
        {
            public EntityItemNode bodyNode;
            public FACE.array_t faceset;
            public detail_t detail;
            public double Hole_Dia;
        }
        /// <summary>
        /// Filled by FindFillets during a fillet search. It is cleared at the start of each search
        /// and by the fillet pick control's clear event, and it is set to null in End.
        /// </summary>
        private List<BlendResultStruct> m_BlendResultList = new List<BlendResultStruct>();
        /// <summary>
        /// Filled by FindDetails during a hole search and read by HighlightHoles and GetCSVString.
        /// It is cleared at the start of each search and by the hole pick control's clear event,
        /// and it is set to null in End.
        /// </summary>
        private List<DetailResultStruct> m_DetailResultList = new List<DetailResultStruct>();
        /// <summary>
        /// Both option handlers set the focus field to FaceCntl when "equal to selected" is chosen,
        /// and PickedEntity acts on a pick only while the field holds that value.
        /// </summary>
        private enum FocusInfo { FaceCntl }
        private FocusInfo m_CntlFocusInfo;
        /// <summary>
        /// Container for components, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DRARINIX.LorlaLio.DRARINIXToolTip drarinixToolTip1;
        private DRARINIX.LorlaLio.DRARINIXTabControl drarinixTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private DRARINIX.LorlaLio.DRARINIXPanel drarinixSearchFilletPanel;
        private DRARINIX.LorlaLio.DRARINIXNumericSpinControl drarinixFilletNumericSpinControl;
        private DRARINIX.LorlaLio.DRARINIXGroupBox FilletRadiusGroupBox;
        private DRARINIX.LorlaLio.DRARINIXComboBox drarinixSearchFilletOptionComboBox;
        private DRARINIX.LorlaLio.DRARINIXPanel drarinixSearchHolePanel;
        private DRARINIX.LorlaLio.DRARINIXNumericSpinControl drarinixHoleNumericSpinControl;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox3;
        private DRARINIX.LorlaLio.DRARINIXComboBox drarinixSearchHoleOptionComboBox;
        private DRARINIX.LorlaLio.DRARINIXComboBox drarinixSearchHoleTypeComboBox;
        private DRARINIX.LorlaLio.DRARINIXLabel SearchFeaturesHeaderLabel;
        private DRARINIX.LorlaLio.DRARINIXButton drarinixFilletOKButton;
        private DRARINIX.LorlaLio.DRARINIXButton drarinixHoleOKButton;
        /// <summary>
        /// Enabled only by HighlightHoles when at least one hole matched. The mode, option, type
        /// and value handlers and the hole clear event turn it off again.
        /// </summary>
        protected DRARINIX.LorlaLio.DRARINIXButton drarinixSaveButton;
        /// <summary>
        /// Builds the controls, hides the inherited Cancel button, records the DPI scale and
        /// registers the two sub-option keys that SetSubOption and GetFeatureUIHeight look up by
        /// the same strings.
        /// </summary>
        public DRARINIXSearchFeatures()
        {
            InitializeComponent();
            // Cancel is hidden here, and Ok and the help button are hidden in InitializeComponent,
            // so actions go through the panel's own Search and Save buttons.
            Cancel.Visible = false;
            // Ratio of the screen DPI to 96. For example, at 144 DPI it is 1.5, so Dpi(20) returns
            // 30.
            aspectRatio = CreateGraphics().DpiX / 96f;
            // The keys must match the case labels in SetSubOption and the lookup in
            // GetFeatureUIHeight. Because both start false, GetFeatureUIHeight returns the hole
            // height until the fillet mode has been set.
            FeatureSubOption.Add("Search Fillet", false);
            FeatureSubOption.Add("Search Holes", false);
        }

        #region Fillets
        /// <summary>
        /// Runs the blend search on one body's original geometry with the current fillet constraint
        /// and appends one entry per blend face set, tagged with eNode. Nothing is added when the
        /// search fails or finds no face sets. Earlier entries are kept, so the Search handler
        /// clears the list once before looping over the bodies.
        /// </summary>
        unsafe private void FindFillets(EntityItemNode eNode)
        {
            // Zero-initialized and filled by reference, so n_blend_facesets reads 0 if the search
            // writes nothing.
            FACE.identify_blends_r_t result = new FACE.identify_blends_r_t();
            // The count test also skips the free below when the search succeeds but returns no
            // face sets.
            if (CCECADFeatureUtility.SearchFillets((BODY_t)eNode.GetOriginalBody(), GetFilletDoubleConstraint(),
                                        false, ref result) && result.n_blend_facesets > 0)
            {
                // For example, three face sets found on a body add three entries, each holding a
                // copy of its descriptor and the same body node.
                for (int iBlend = 0; iBlend < result.n_blend_facesets; iBlend++)
                {
                    BlendResultStruct brs;
                    brs.blend_faceset = result.blend_facesets[iBlend];
                    brs.bodyNode = eNode;
                    m_BlendResultList.Add(brs);
                }
                // Only the outer array of faceset descriptors is freed here, after each descriptor
                // has been copied into m_BlendResultList. The face arrays those descriptors point
                // to are not freed, because HighlightFillets reads them later.
                MEMORY.free((void*)result.blend_facesets);
            }
        }
        #endregion

        #region Holes
        /// <summary>
        /// Runs the detail search on one body, measures each face set with GetHoleDetail, takes the
        /// measure chosen in the hole type combo, and keeps only the face sets whose value passes
        /// CheckValueWithCond. Matches are appended with eNode, so entries from bodies searched
        /// earlier in the same search stay in the list.
        /// </summary>
        unsafe private void FindDetails(EntityItemNode eNode)
        {
            BODY_t body = (BODY_t)eNode.GetOriginalBody();
            identify_details_r_t idr = new identify_details_r_t();
            // When SearchDetails returns false, nothing is added and nothing is freed here.
            if (CCECADFeatureUtility.SearchDetails(body, GetHoleDoubleConstraint(), ref idr))
            {
                if (idr.n_facesets > 0)
                {
                    // facesets and details are read with the same index, so the stored face set
                    // and detail record of an entry come from the same position.
                    for (int i = 0; i < idr.n_facesets; i++)
                    {
                        // convFactor turns model values into display units, so ConDia can be
                        // compared directly with the spin control value the user sees.
                        double TopDia = 0, BottomDia = 0, TaperAngle = 0, ConDia = 0, convFactor = CADDocument.GetDisplayConverFactor();
                        // The face tags are copied into a managed list because GetHoleDetail takes
                        // a List<int>, not the native array. The list is sized to the faceset
                        // length so it never grows.
                        List<int> ints = new List<int>(idr.facesets[i].length);
                        // Native tags are widened to int for the managed call. For example, a face
                        // set of length 4 yields a four-item list.
                        for (int j = 0; j < idr.facesets[i].length; j++)
                        {
                            ints.Add((int)idr.facesets[i].array[j]);
                        }
                        // GetHoleDetail fills all three outputs at once, and the combo index then
                        // chooses which one becomes ConDia. For example, with index 1, TopDia 10
                        // and BottomDia 25 give ConDia 25.
                        if (PsUtility.GetHoleDetail(ints, convFactor, ref TopDia, ref BottomDia, ref TaperAngle) == true)
                        {
                            switch (drarinixSearchHoleTypeComboBox.SelectedIndex)
                            {
                                case 0:
                                    ConDia = TopDia;
                                    break;
                                case 1:
                                    ConDia = BottomDia;
                                    break;
                                case 2:
                                    ConDia = TaperAngle;
                                    break;
                            }
                        }
                        // The tag list is needed only for the measurement. The stored entry keeps
                        // the native face set instead.
                        ints.Clear();
                        // ConDia stays 0 when GetHoleDetail fails or the type index is outside
                        // 0..2, so those holes are never added. A hole whose measured value is
                        // exactly 0 is skipped for the same reason.
                        if (ConDia != 0 && CheckValueWithCond(ConDia) == true)
                        {
                            DetailResultStruct drs;
                            drs.bodyNode = eNode;
                            drs.faceset = idr.facesets[i];
                            drs.detail = (detail_t)idr.details[i];
                            // Hole_Dia always receives the top diameter, whatever measure
                            // (diameter, depth or taper angle) was used for filtering.
                            drs.Hole_Dia = TopDia;
                            // Entries are appended in body order and then face set order, which
                            // also becomes the row order of the CSV file.
                            m_DetailResultList.Add(drs);
                        }
                    }
                }
                // Frees only the outer facesets and details buffers. Each faceset copied into
                // m_DetailResultList still points at its own face array, which HighlightHoles and
                // GetCSVString read after this method returns.
                MEMORY.free((void*)idr.facesets);
                MEMORY.free((void*)idr.details);
                // Nulls the pointers so that idr no longer refers to freed memory.
                idr.facesets = null;
                idr.details = null;
            }
        }
        #endregion

        #region units setup and validations and other stuff
        /// <summary>
        /// SetSubOption calls this after it resets the type combo to 0, so there it sets linear
        /// units. An index outside 0..2 leaves the unit type as it was.
        /// </summary>
        public void UpdatecceHoleNumericSpinControlUnits()
        {
            // Indexes 0 and 1 (diameter and depth) are lengths, and index 2 (taper angle) is an
            // angle.
            switch (drarinixSearchHoleTypeComboBox.SelectedIndex)
            {
                case 0:
                case 1:
                    {
                        this.drarinixHoleNumericSpinControl.UnitType = LorlaLio.UnitType.LinearType;
                    }
                    break;
                case 2:
                    {
                        this.drarinixHoleNumericSpinControl.UnitType = LorlaLio.UnitType.AngularType;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fillet values are radii, so this control is always linear.
        /// </summary>
        public void UpdatecceFilletNumericSpinControlUnits()
        {
            drarinixFilletNumericSpinControl.UnitType = LorlaLio.UnitType.LinearType;
        }

        /// <summary>
        /// Checks for Filters and decide to highlight the entity.
        /// </summary>
        /// <param name="HoleValue"></param>
        /// <returns></returns>
        private bool CheckValueWithCond(double HoleValue)
        {
            // The measured value is rounded to the document precision before comparison so that
            // "equal to" can match what the spin control shows. For example, with precision 3,
            // 12.70049 becomes 12.7 and equals an entered 12.7.
            HoleValue = Math.Round(HoleValue, CADDocument.GetDocumentPrecession(), MidpointRounding.AwayFromZero);
            // Only FindDetails calls this method, so in practice the header reads Holes and the
            // hole spin value is used.
            double Value = 0;
            // The mode is chosen by the header label text, so these strings must stay identical to
            // those set in SetSubOption. If neither matches, Value stays 0.
            switch (SearchFeaturesHeaderLabel.Text)
            {
                case "Fillets": Value = Convert.ToDouble(drarinixFilletNumericSpinControl.Value); break;
                case "Holes": Value = Convert.ToDouble(drarinixHoleNumericSpinControl.Value); break;
            }
            // Indexes follow the order of the option combo items: 0 any, 1 equal, 2 at most, 3 at
            // least, 4 equal to selected. Index 4 compares like index 1, using the value
            // PickedEntity placed in the spin control.
            switch (drarinixSearchHoleOptionComboBox.SelectedIndex)
            {
                case 0: //"any"
                    return true;
                case 1: //"equal to"
                case 4: //"equal to selected"
                    if (HoleValue == Value)
                    {
                        return true;
                    }
                    break;
                // For example, with 12.7 entered and precision 3, a measured 12.7004 rounds to
                // 12.7 and passes, while 12.7006 rounds to 12.701 and fails.
                case 2: //"less than or equal to"
                    if (HoleValue <= Value)
                    {
                        return true;
                    }
                    break;
                case 3: //"greater than or equal to"
                    if (HoleValue >= Value)
                    {
                        return true;
                    }
                    break;
            }
            // A failed comparison, or an index outside 0..4 such as -1 with nothing selected,
            // rejects the value.
            return false;
        }
        #endregion

        #region Highlighting and Drawing
        /// <summary>
        /// Adds every face of every stored fillet to the document selection in list order. It does
        /// not clear the selection first; the Search handler does that before the search runs.
        /// </summary>
        unsafe private void HighlightFillets()
        {
            for (int i = 0; i < m_BlendResultList.Count; i++)
            {
                for (int j = 0; j < m_BlendResultList[i].blend_faceset.length; j++)
                {

                    // Each face is paired with its body node, which is the form AddSelectedEntity
                    // expects for highlighting.
                    Pair pair = new Pair((int)m_BlendResultList[i].blend_faceset.array[j], m_BlendResultList[i].bodyNode);
                    CADDocument.AddSelectedEntity(pair);
                }
            }
        }

        /// <summary>
        /// Reads the face arrays kept by FindDetails after their outer buffers were freed. Each
        /// face is paired with its body node, in the same way as for fillets.
        /// </summary>
        unsafe private void HighlightHoles()
        {
            if (m_DetailResultList.Count > 0)
            {
                // Save is turned on only when there is at least one hole to export. Every handler
                // that clears the results turns it off again.
                drarinixSaveButton.Enabled = true;  //Save button is enabled only when any holes are present in file.
            }
            for (int i = 0; i < m_DetailResultList.Count; i++)
            {
                for (int j = 0; j < m_DetailResultList[i].faceset.length; j++)
                {
                    Pair pair = new Pair((int)m_DetailResultList[i].faceset.array[j], m_DetailResultList[i].bodyNode);
                    CADDocument.AddSelectedEntity(pair);
                }
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Copies the document display unit onto both spin controls. A unit other than the four
        /// listed leaves the controls on their earlier units, which start as millimeter. The final
        /// line also switches the hole control back to linear after a taper-angle setting, which
        /// Initialize and the type handler rely on.
        /// </summary>
        private void SetUnitLinear()
        {
            switch (CADDocument.GetDocumentDisplayUnit())
            {
                case CCEUNITS.INCH:
                    {
                        drarinixFilletNumericSpinControl.LinearUnits = LorlaLio.LinearUnits.INCH;
                        drarinixHoleNumericSpinControl.LinearUnits = LorlaLio.LinearUnits.INCH;
                    }
                    break;
                case CCEUNITS.MILLIMETER:
                    {
                        drarinixFilletNumericSpinControl.LinearUnits = LorlaLio.LinearUnits.MILLIMETER;
                        drarinixHoleNumericSpinControl.LinearUnits = LorlaLio.LinearUnits.MILLIMETER;
                    }
                    break;
                case CCEUNITS.CENTIMETER:
                    {
                        drarinixFilletNumericSpinControl.LinearUnits = LorlaLio.LinearUnits.CENTIMETER;
                        drarinixHoleNumericSpinControl.LinearUnits = LorlaLio.LinearUnits.CENTIMETER;
                    }
                    break;
                case CCEUNITS.METER:
                    {
                        drarinixFilletNumericSpinControl.LinearUnits = LorlaLio.LinearUnits.METER;
                        drarinixHoleNumericSpinControl.LinearUnits = LorlaLio.LinearUnits.METER;
                    }
                    break;
            }
            drarinixHoleNumericSpinControl.UnitType = LorlaLio.UnitType.LinearType;
        }
        private int Dpi(int value)
        {
            // Scales a 96-DPI pixel size to the current screen and rounds to the nearest pixel.
            return (int)Math.Round(value * aspectRatio);
        }
        #endregion

        #region IFeatureUI Members
        /// <summary>
        /// The IFeatureUI members below return fixed values to the host: the sub toolbar name,
        /// false for showing it, and the panel title.
        /// </summary>
        public string GetSubToolbar()
        {
            return "Search Features SubToolbar";
        }
        public bool ShowSubToolbar()
        {
            return false;
        }
        public string GetDisplayTitle()
        {
            return "Search Features";
        }

        /// <summary>
        /// The fillet layout needs a shorter panel (156) than the hole layout (175), which has an
        /// extra combo and the Save button.
        /// </summary>
        public int GetFeatureUIHeight()
        {
            // FeatureSubOption holds objects, so the entry is converted before the test. While the
            // key is still false, as set in the constructor, the hole height is returned.
            if (Convert.ToBoolean(FeatureSubOption["Search Fillet"]) == true)
            {
                return 156;
            }

            return 175;
        }

        /// <summary>
        /// Prepares the panel: it fills the parent, resets the combos, builds an input mask from
        /// the document precision, sets zero minimums, attaches the spin value handlers, applies
        /// the display units and enables both Search buttons.
        /// </summary>
        public void Initialize()
        {
            Dock = DockStyle.Fill;

            // The combos are reset to their first items, and the fillet value starts disabled to
            // match the "any" option.
            drarinixSearchFilletOptionComboBox.SelectedIndex = 0;
            // Setting SelectedIndex can raise the combo ValueChanged handlers attached in
            // InitializeComponent, which clear the selection and reset the pick filter. The hole
            // combos are reset even in fillet mode, so both tabs start from the same state.
            drarinixSearchHoleOptionComboBox.SelectedIndex = 0;
            drarinixSearchHoleTypeComboBox.SelectedIndex = 0;
            drarinixFilletNumericSpinControl.Enabled = false;

            int iPrecession = CADDocument.GetDocumentPrecession();
            // The mask allows five integer digits plus one digit per unit of document precision.
            // For example, precision 3 gives "nnnnn.nnn".
            string sMaskInput = "nnnnn.";
            for (int i = 0; i < iPrecession; i++)
                sMaskInput += "n";

            //setup drarinix radius numeric spin control for radius mask input and value constraint
            this.drarinixFilletNumericSpinControl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            // The same mask goes on both editors, so fillet and hole values accept the same number
            // of digits.
            drarinixFilletNumericSpinControl.ultraNumericEditor1.MaskInput = sMaskInput;
            // A minimum of 0 rejects negative radii or hole values at the editor level.
            drarinixFilletNumericSpinControl.ultraNumericEditor1.MinValue = 0;
            // The handler is attached to the inner editor, so it runs on changes of the editor's
            // own value.
            this.drarinixFilletNumericSpinControl.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.drarinixFilletNumericSpinControl_ValueChanged);

            //setup drarinix hole numeric spin control for mask input and value constraint
            this.drarinixHoleNumericSpinControl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            drarinixHoleNumericSpinControl.ultraNumericEditor1.MaskInput = sMaskInput;
            drarinixHoleNumericSpinControl.ultraNumericEditor1.MinValue = 0;
            this.drarinixHoleNumericSpinControl.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.drarinixHoleNumericSpinControl_ValueChanged);

            // Applies the document's display unit to both spin controls. It runs after the masks
            // are set, and it resets the hole control to linear units.
            SetUnitLinear();
            // Both Search buttons start enabled, which matches the "any" option selected above.
            this.drarinixHoleOKButton.Enabled = true;
            this.drarinixFilletOKButton.Enabled = true;

        }

        /// <summary>
        /// Gives the host a new delegate to PickedEntity on each read.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get { return new OnPickSelected(PickedEntity); }
        }


        /// <summary>
        /// Handles a pick for "equal to selected". Only the first picked pair is used; its face is
        /// checked against the mode in the header label, its value is measured and written into the
        /// spin control, and then its faces are selected. The value is written before the faces are
        /// selected, because the spin value handlers clear the selection if they run.
        /// </summary>
        unsafe public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs.Count == 0)
            {
                return false;
            }
            Pair pair = (Pair)e.PsIDs[0];
            // First holds the face tag. Convert.ToInt32 accepts any convertible value, such as a
            // boxed int.
            int entity = Convert.ToInt32(pair.First);
            string currentItemText = SearchFeaturesHeaderLabel.Text;
            switch (currentItemText)
            {
                case "Fillets":
                    if (PsUtility.isFilletFace(entity) && m_CntlFocusInfo == FocusInfo.FaceCntl)
                    {
                        // The radius is converted into display units before it is rounded to the
                        // document precision for display.
                        double radius = PsUtility.FilletFaceGetRadius(entity) * this.CADDocument.GetDisplayConverFactor();
                        // A zero radius leaves the spin value unchanged and does not select the
                        // face.
                        if (radius == 0)
                        {
                            break;
                        }
                        // For example, a radius of 0.25 with a conversion factor of 25.4 becomes
                        // 6.35, which is then rounded to the document precision and shown.
                        this.drarinixFilletNumericSpinControl.Value = UnitConvert.GetRoundedValueAsString(radius, this.CADDocument.GetDocumentPrecession());
                        CADDocument.AddSelectedEntity(pair);
                    }
                    break;
                case "Holes":
                    // The tag is cast to FACE_t for the hole test but kept as an int in the list.
                    if (PsUtility.isHoleFace((FACE_t)entity) && m_CntlFocusInfo == FocusInfo.FaceCntl)
                    {
                        // The list starts with the picked face. GetAdjacentHoleFaces may append
                        // more faces through the reference argument.
                        List<int> lInts = new List<int>();
                        lInts.Add(entity);
                        // Taper angle uses only the picked face. Diameter and depth also gather
                        // the adjacent hole faces, found with the array the axis call fills in, so
                        // the whole hole is measured.
                        if (drarinixSearchHoleTypeComboBox.SelectedIndex != 2)
                        {
                            double[] a3 = new double[3];
                            // Fills a3, and its three values are wrapped as a VECTOR_t for the
                            // adjacent-face search.
                            PsUtility.FaceGetAxisLocationAndRefDir(entity, a3, false, null, false, null);
                            VECTOR_t a3vec = new VECTOR_t(a3);
                            PsUtility.GetAdjacentHoleFaces((FACE_t)entity, a3vec, ref lInts);
                            a3 = null;
                        }

                        // The stack buffer lives only until this method returns.
                        FACE_t* pFace = stackalloc FACE_t[lInts.Count];
                        for (int i = 0; i < lInts.Count; i++)
                        {
                            pFace[i] = (FACE_t)lInts[i];
                        }
                        FACE.array_t arrayofFaces = new FACE.array_t();
                        arrayofFaces.length = lInts.Count;
                        arrayofFaces.array = pFace;
                        // The earlier selection is cleared so that only the faces of the picked
                        // hole stay highlighted.
                        CADDocument.ClearSelectedEntities();
                        // The measure is taken and chosen as in FindDetails, so a picked hole
                        // yields the same kind of value that a search compares.
                        double TopDia = 0, BottomDia = 0, TaperAngle = 0, ConDia = 0, convFactor = CADDocument.GetDisplayConverFactor();
                        if (PsUtility.GetHoleDetail(lInts, convFactor, ref TopDia, ref BottomDia, ref TaperAngle) == true)
                        {
                            switch (drarinixSearchHoleTypeComboBox.SelectedIndex)
                            {
                                case 0:
                                    ConDia = TopDia;
                                    break;
                                case 1:
                                    ConDia = BottomDia;
                                    break;
                                case 2:
                                    ConDia = TaperAngle;
                                    break;
                            }
                        }
                        // If no value can be measured from the pick, the spin control and the
                        // selection are left unchanged.
                        if (ConDia == 0)
                        {
                            return false;
                        }
                        // The value is rounded to the document precision, as CheckValueWithCond
                        // rounds each measured hole, so "equal to selected" compares like with
                        // like.
                        this.drarinixHoleNumericSpinControl.Value = UnitConvert.GetRoundedValueAsString(ConDia, this.CADDocument.GetDocumentPrecession());
                        for (int i = 0; i < lInts.Count; i++)
                        {
                            // Every gathered face is paired with the body of the picked face,
                            // taken from the original pick pair.
                            Pair pair1 = new Pair(lInts[i], pair.Second);
                            CADDocument.AddSelectedEntity(pair1);
                        }
                    }
                    break;
            }
            // Returns false on every path.
            return false;
        }

        /// <summary>
        /// Gives the host a new delegate to PickedEntityValidate on each read.
        /// </summary>
        public OnPickValidate PickValidate
        {
            get { return new OnPickValidate(PickedEntityValidate); }
        }

        /// <summary>
        /// Keeps only the faces valid for the current mode: fillet faces for Fillets, or cone and
        /// cylinder faces that are hole faces for Holes. Everything else is dropped.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // Kept picks are gathered in a separate list first because the caller's list is still
            // being read in the loop.
            ArrayList tempPickedEnts = new ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                int entity = Convert.ToInt32(((Pair)pickedents[i]).First);
                // Both tests run for each entry, but the label text can match only one of them, so
                // an entry is added at most once.
                if (SearchFeaturesHeaderLabel.Text.Equals("Fillets") && PsUtility.isFilletFace(entity))
                {
                    tempPickedEnts.Add(pickedents[i]);
                }
                if (SearchFeaturesHeaderLabel.Text.Equals("Holes"))
                {
                    if (PsUtility.IsConeFace(entity) || PsUtility.IsCylindFace(entity))
                    {
                        if (PsUtility.isHoleFace((FACE_t)entity))
                        {
                            tempPickedEnts.Add(pickedents[i]);
                        }
                    }
                }
            }
            // The caller's list is emptied and refilled in place because it is passed by ref.
            // Picks that match neither mode leave it empty.
            pickedents.Clear();
            // ArrayList.Clone makes a shallow copy, so the same Pair objects go back into the
            // caller's list.
            pickedents.AddRange((ArrayList)tempPickedEnts.Clone());
        }

        /// <summary>
        /// Switches the panel between fillet and hole mode. The header text set here is the mode
        /// flag read by CheckValueWithCond, PickedEntity, PickedEntityValidate and the Search
        /// handler, and the selected tab shows the matching controls. A key other than the two
        /// cases still stores true and clears the selection but changes neither the label nor the
        /// tab.
        /// </summary>
        public void SetSubOption(string key, bool checkedState)
        {
            // Switching modes clears any highlighted results and disables Save, since the previous
            // results no longer apply.
            CADDocument.ClearSelectedEntities();
            this.Document.RefreshDisplay();
            this.drarinixSaveButton.Enabled = false;
            // The sub-option is always set to true, whatever checkedState is passed.
            FeatureSubOption[key] = true;
            switch (key)
            {
                case "Search Fillet":
                    SearchFeaturesHeaderLabel.Text = "Fillets";
                    // Resetting the fillet option to "any" can run its handler, which zeroes and
                    // disables the value and enables Search.
                    drarinixSearchFilletOptionComboBox.SelectedIndex = 0;
                    // Tabs[0] is the fillet page and Tabs[1] the hole page, in the order they are
                    // added in InitializeComponent.
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[0];
                    UpdatecceFilletNumericSpinControlUnits();
                    break;
                case "Search Holes":
                    SearchFeaturesHeaderLabel.Text = "Holes";
                    drarinixSearchHoleOptionComboBox.SelectedIndex = 0;
                    drarinixSearchHoleTypeComboBox.SelectedIndex = 0;
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[1];
                    // Called after the type combo is reset to 0, so the hole control ends up with
                    // linear units.
                    UpdatecceHoleNumericSpinControlUnits();
                    break;
            }
        }

        #endregion

        #region DRARINIXComponent Events

        /// <summary>
        /// Tab control Active tab change event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixTabControl1_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
        {
            // The case strings must match the tab Keys set in InitializeComponent. The tab control
            // is resized to the panel of the active page.
            switch (e.Tab.Key)
            {
                case "Search Fillet":
                    this.drarinixTabControl1.Size = new Size(drarinixSearchFilletPanel.Width, drarinixSearchFilletPanel.Height);
                    break;
                case "Search Holes":
                    this.drarinixTabControl1.Size = new Size(drarinixSearchHolePanel.Width, drarinixSearchHolePanel.Height);
                    break;
            }
        }

        /// <summary>
        /// Releases the result lists when the feature ends. The null checks let a second call pass
        /// without error. Afterwards both lists are null.
        /// </summary>
        public void End()
        {
            // Both lists are released when the feature ends.
            if (m_BlendResultList != null)
            {
                m_BlendResultList.Clear();
                m_BlendResultList = null;
            }
            if (m_DetailResultList != null)
            {
                m_DetailResultList.Clear();
                m_DetailResultList = null;
            }
        }

        public string GetFeatureName()
        {
            return "DRARINIXSearchFeatures";
        }

        /// <summary>
        /// The host is told that the feature has a panel and that the panel is not docked. ReDraw
        /// does nothing.
        /// </summary>
        public bool HasUI()
        {
            return true;
        }
        public bool IsFeatureUIDocked()
        {
            return false;
        }
        public void ReDraw()
        {

        }

        /// <summary>
        /// Search Options value changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixSearchFilletOptionComboBox_ValueChanged(object sender, EventArgs e)
        {
            // Any option change drops the current highlight before the new option takes effect.
            CADDocument.ClearSelectedEntities();
            this.Document.RefreshDisplay();
            // The pick filter is reset first; only the "equal to selected" branch turns face
            // picking back on.
            SetPickFilter(PickCtrlFilter.PCT_NONE);
            switch (this.drarinixSearchFilletOptionComboBox.SelectedIndex)
            {
                case 0:
                    {
                        // With "any" the value is not used in the comparison, so it is zeroed and
                        // locked.
                        drarinixFilletNumericSpinControl.Value = 0d;
                        this.drarinixFilletNumericSpinControl.Enabled = false;
                        this.drarinixFilletOKButton.Enabled = true;
                    }
                    break;
                case 1:
                    {
                        this.drarinixFilletNumericSpinControl.Enabled = true;
                        // For "equal to" and "at most", a zero value would find nothing useful, so
                        // Search stays disabled until a nonzero value is entered.
                        if (Convert.ToDouble(this.drarinixFilletNumericSpinControl.Value) == 0)
                        {
                            this.drarinixFilletOKButton.Enabled = false;
                        }
                        else
                        {
                            this.drarinixFilletOKButton.Enabled = true;
                        }
                    }
                    break;
                case 2:
                    {
                        this.drarinixFilletNumericSpinControl.Enabled = true;
                        if (Convert.ToDouble(this.drarinixFilletNumericSpinControl.Value) == 0)
                        {
                            this.drarinixFilletOKButton.Enabled = false;
                        }
                        else
                        {
                            this.drarinixFilletOKButton.Enabled = true;
                        }
                    }
                    break;
                // "At least" accepts zero, which matches every fillet, so Search stays enabled.
                case 3:
                    {
                        this.drarinixFilletNumericSpinControl.Enabled = true;
                        this.drarinixFilletOKButton.Enabled = true;
                    }
                    break;
                // The pick filter is limited to single faces so that the user can pick the
                // reference fillet. The value is then filled in by PickedEntity.
                case 4:
                    {
                        SetPickFilter(PickCtrlFilter.PCT_SINGLE_FACE);
                        m_CntlFocusInfo = FocusInfo.FaceCntl;
                        this.drarinixFilletNumericSpinControl.Enabled = false;
                        // Writing 0 can raise the fillet value handler, which disables Search for
                        // this option until a pick writes a nonzero radius.
                        drarinixFilletNumericSpinControl.Value = "0.0";
                    }
                    break;
            }
            myDialog.Focus();
        }

        /// <summary>
        /// Holes - Search Options value changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixSearchHoleOptionComboBox_ValueChanged(object sender, EventArgs e)
        {
            CADDocument.ClearSelectedEntities();
            this.Document.RefreshDisplay();
            // Unlike the fillet handler, this one also turns Save off, since Save exports the hole
            // results this change makes out of date.
            this.drarinixSaveButton.Enabled = false;
            SetPickFilter(PickCtrlFilter.PCT_NONE);
            switch (this.drarinixSearchHoleOptionComboBox.SelectedIndex)
            {
                case 0:
                    {
                        this.drarinixHoleNumericSpinControl.Enabled = false;
                        drarinixHoleNumericSpinControl.Value = "0.0";
                        this.drarinixHoleOKButton.Enabled = true;
                    }
                    break;
                case 1:
                    {
                        this.drarinixHoleNumericSpinControl.Enabled = true;
                        // For example, switching to "equal to" while the value is still 0 leaves
                        // Search disabled until a nonzero value is entered.
                        if (Convert.ToDouble(this.drarinixHoleNumericSpinControl.Value) == 0)
                        {
                            this.drarinixHoleOKButton.Enabled = false;
                        }
                        else
                        {
                            this.drarinixHoleOKButton.Enabled = true;
                        }
                    }
                    break;
                case 2:
                    {
                        this.drarinixHoleNumericSpinControl.Enabled = true;
                        if (Convert.ToDouble(this.drarinixHoleNumericSpinControl.Value) == 0)
                        {
                            this.drarinixHoleOKButton.Enabled = false;
                        }
                        else
                        {
                            this.drarinixHoleOKButton.Enabled = true;
                        }
                    }
                    break;
                case 3:
                    // "At least" accepts 0, so Search stays enabled whatever the value.
                    this.drarinixHoleNumericSpinControl.Enabled = true;
                    this.drarinixHoleOKButton.Enabled = true;
                    break;

                case 4:
                    // For "equal to selected", Search stays disabled until a picked face sets a
                    // value and the ValueChanged handler enables it.
                    SetPickFilter(PickCtrlFilter.PCT_SINGLE_FACE);
                    m_CntlFocusInfo = FocusInfo.FaceCntl;
                    this.drarinixHoleNumericSpinControl.Enabled = false;
                    drarinixHoleNumericSpinControl.Value = "0.0";
                    // This runs after the value is written, because the value handler, seeing a
                    // disabled control, would otherwise enable Search.
                    this.drarinixHoleOKButton.Enabled = false;
                    break;
            }
            myDialog.Focus();
        }

        /// <summary>
        /// OK button has been pressed.
        /// This will Search the faces on a body based on the SearchCriteria.
        /// Holes:
        /// This will look for all the holes on all faces of a body.
        /// Fillets:
        /// This will look for all the fillets on all faces of a body.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixOKButton_Click(object sender, EventArgs e)
        {
            //Process dialog for the search.
            DRARINIXProcessDialog processDialog = new DRARINIXProcessDialog();
            // The document serves as the owner window of the progress dialog. If it is not a Form,
            // the "as" cast gives null.
            Form parentFormWnd = CADDocument as Form;
            processDialog.SetupAndShow(parentFormWnd);
            //Thread to show timer progression in current thread.
            Thread processThread = null;
            // The progress display runs on its own thread while the search itself runs on the UI
            // thread.
            processThread = new Thread(new ThreadStart(processDialog.ShowProgress));
            processThread.Start();
            //Do the task
            CADDocument.ClearSelectedEntities();
            List<EntityItemNode> selBodyList = new List<EntityItemNode>();
            CollectBodies(ref selBodyList);
            string currentItemText = SearchFeaturesHeaderLabel.Text;
            // The mode comes from the header label. Text other than the two cases searches nothing
            // but still refreshes the display and closes the progress dialog.
            switch (currentItemText)
            {
                case "Fillets":
                    //Clear existing fillets if any
                    this.m_BlendResultList.Clear();
                    for (int i = 0; i < selBodyList.Count; i++)
                    {
                        // Only bodies whose IsVisible() returns 1 are searched, so hidden bodies
                        // never show up in the results.
                        if (selBodyList[i].IsVisible() == 1)
                        {
                            FindFillets(selBodyList[i]);
                        }
                    }
                    // Highlighting runs once, after all bodies are searched, so it covers the
                    // results from every visible body.
                    HighlightFillets();
                    break;
                case "Holes":
                    //Clear existing details if any 
                    this.m_DetailResultList.Clear();
                    for (int i = 0; i < selBodyList.Count; i++)
                    {
                        if (selBodyList[i].IsVisible() == 1)
                        {
                            FindDetails(selBodyList[i]);
                        }
                    }
                    // Save is enabled inside HighlightHoles when at least one hole matched.
                    HighlightHoles();
                    break;
            }
            this.Document.RefreshDisplay();
            //Waiting for the thread which is used to run process dialog
            if (processThread != null)
            {
                // Waits for the progress thread to end before Finish closes the dialog.
                processThread.Join();
                processThread = null;
            }
            processDialog.Finish();
        }
        /// <summary>
        /// Collects all the bodies in the document.
        /// </summary>
        /// <returns></returns>
        private bool CollectBodies(ref List<EntityItemNode> selBodyList)
        {
            // The one-item list is the node type filter passed to GetNodesOfTypes, so only entity
            // item nodes come back.
            List<NODETYPE> ntList = new List<NODETYPE>(1);
            ntList.Add(NODETYPE.NODETYPE_ENTITYITEMNODE);
            Dictionary<DRARINIXTreeNode, NODETYPE> bodyNodeList = this.CADDocument.GetNodesOfTypes(ntList);
            ntList.Clear();
            // When nothing is found, the method returns early and the caller's list stays empty.
            if (bodyNodeList.Count < 1)
            {
                //No body exists...
                return false;
            }
            //Eliminating graphic objects from body list.
            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = bodyNodeList.GetEnumerator();
            // The dictionary's enumeration order decides the order in which bodies are searched,
            // and so the order of the results.
            while (enumerator.MoveNext())
            {
                // If a key is not an EntityItemNode, the "as" cast yields null.
                EntityItemNode entityItemNode = enumerator.Current.Key as EntityItemNode;
                // Only nodes of body subtype are kept, which leaves out graphic objects and other
                // entity nodes.
                if (entityItemNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids)
                {
                    //Real body
                    selBodyList.Add(entityItemNode);
                }
            }
            bodyNodeList.Clear();
            // Returns false when nothing is found. The caller does not check the result; it relies
            // on the list staying empty.
            return selBodyList.Count > 0;
        }


        /// <summary>
        /// Fillet numeric spin control value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixFilletNumericSpinControl_ValueChanged(object sender, EventArgs e)
        {
            // Any edit clears the highlight, since the highlighted faces may no longer match the
            // new value.
            CADDocument.ClearSelectedEntities();
            this.Document.RefreshDisplay();
            // Zero disables Search only for "equal to" and "at most". With "any" or "at least",
            // zero is allowed.
            if (Convert.ToDouble(this.drarinixFilletNumericSpinControl.Value) == 0 && this.drarinixSearchFilletOptionComboBox.SelectedIndex != 3 && this.drarinixSearchFilletOptionComboBox.SelectedIndex != 0)
            {
                this.drarinixFilletOKButton.Enabled = false;
            }
            else
            {
                this.drarinixFilletOKButton.Enabled = true;
            }
        }

        /// <summary>
        /// Hole numeric spin control value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixHoleNumericSpinControl_ValueChanged(object sender, EventArgs e)
        {
            CADDocument.ClearSelectedEntities();
            this.Document.RefreshDisplay();
            // Changing the value invalidates the last hole results, so Save is turned off until
            // the next search.
            this.drarinixSaveButton.Enabled = false;
            // A disabled control holds a placeholder 0, so Search is not disabled for that zero.
            // Only an enabled control with 0, outside "at least", disables it.
            if (this.drarinixHoleNumericSpinControl.Enabled && Convert.ToDouble(this.drarinixHoleNumericSpinControl.Value) == 0 && this.drarinixSearchHoleOptionComboBox.SelectedIndex != 3)
            {
                this.drarinixHoleOKButton.Enabled = false;
            }
            else
            {
                this.drarinixHoleOKButton.Enabled = true;
            }
        }

        /// <summary>
        /// Hole search type changed: Diameter, Depth or Taper Angle.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixSearchHoleTypeComboBox_ValueChanged(object sender, EventArgs e)
        {

            // Type changes switch the value's units: linear for diameter and depth, angular for
            // taper angle.
            switch (this.drarinixSearchHoleTypeComboBox.SelectedIndex)
            {
                case 0: //Diameter
                    // Diameter and depth both use linear units; SetUnitLinear also restores the
                    // linear unit type after a taper-angle search.
                    SetUnitLinear();
                    break;
                case 1: //Depth
                    SetUnitLinear();
                    break;
                case 2: //Taper Angle
                    {
                        this.drarinixHoleNumericSpinControl.UnitType = LorlaLio.UnitType.AngularType;
                        // The angular increment is 1 because the 0.1 linear step is too fine for
                        // degrees.
                        this.drarinixHoleNumericSpinControl.Increment = 1; //setting default increment for angular type.
                    }
                    break;
                default:
                    break;

            }
            // The highlight and Save are reset for every type index, including those that fall to
            // the default case.
            CADDocument.ClearSelectedEntities();
            this.Document.RefreshDisplay();
            this.drarinixSaveButton.Enabled = false;
            myDialog.Focus();
        }

        /// <summary>
        /// Save button is clicked.
        /// Need to write all the holes information to a CSV file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixSaveButton_Click(object sender, EventArgs e)
        {
            // The save dialog offers only CSV files.
            FileDialogs.FilterList = new ArrayList{"CSV Files(*.csv)|*.csv"};
            // The suggested file name comes from the document name.
            string defaultFilePath = FileDialogs.GetDefaultSaveFileName(this.Document.DocumentName);
            string fileName = FileDialogs.GetFileName(FILEDIALOGOPTION.SAVE, defaultFilePath);
            // A null name from the dialog ends the save with nothing written.
            if (fileName == null)
            {
                return;
            }

            try
            {
                // The file is written only when the chosen name ends in .csv (any letter case).
                // Any other extension writes nothing.
                if (System.IO.Path.GetExtension(fileName).ToLower() == ".csv")
                {
                    string csvString = string.Empty;
                    // The whole text is built in memory from the hole results, and
                    // File.WriteAllText then creates or overwrites the file in one call.
                    csvString = GetCSVString();
                    File.WriteAllText(fileName, csvString);
                }
            }
            catch (System.Exception x)
            {
                //Exception may occur for multiple reasons like: 
                //file path not found, lack of privileges to create or overwrite a file.
                if (x is IOException || x is UnauthorizedAccessException)
                {
                    // Only these two exception types show a message box. Other exceptions end the
                    // save without one.
                    MessageBox.Show(x.Message, "File Save");
                }
            }
        }

        /// <summary>
        /// Getting the CSV string for the hole information.
        /// </summary>
        private string GetCSVString()
        {
            string csvString = string.Empty;
            // The cast gives access to the display-unit strings and conversion factors used by
            // both the header and the rows.
            Document tmprDoc = this.Document as Document;
            // The unit suffixes are built once and appended to each column header. The angular
            // suffix goes on the angle columns.
            string strDocDisLinearUnit = " (" + tmprDoc.GetDocumentDisplayUnitAsString() + ")";
            string strDocDisAngularUnit = " (" + tmprDoc.GetDocumentDisplayAngularUnitAsString() + ")";
            // The header has fifteen columns. For example, if the display unit string is mm, the
            // fourth column reads Diameter (mm), and the angle columns take the angular unit
            // instead.
            csvString = "Hole type,Location" + strDocDisLinearUnit + ",Direction,Diameter" + strDocDisLinearUnit + ",Minor Diameter" + strDocDisLinearUnit + ",Major Diameter" + strDocDisLinearUnit + ",Depth" + strDocDisLinearUnit
                + ",C-Bore Diameter" + strDocDisLinearUnit + ",C-Bore Depth" + strDocDisLinearUnit + ",C-Sink Angle" + strDocDisAngularUnit + ",C-Sink Diameter" + strDocDisLinearUnit + ",C-Drill Diameter" + strDocDisLinearUnit + ",C-Drill Depth" + strDocDisLinearUnit
                + ",C-Drill Angle" + strDocDisAngularUnit + ",Drill Angle" + strDocDisAngularUnit;
            // Each line ends with a single newline character.
            csvString += "\n";

            // Passed by reference to each GetHoleInfo call and reused across holes.
            string strLocation = null;
            for (int i = 0; i < m_DetailResultList.Count; i++)
            {
                // The stored face set is handed back to the geometry code here, which is why
                // FindDetails keeps the face arrays after freeing the outer buffers.
                HoleInfo holeInfo = PsUtility.GetHoleInfo(m_DetailResultList[i].faceset, ref strLocation);
                // Holes with no location returned by GetHoleInfo are left out of the file.
                if (holeInfo.Location != null)
                {
                    Dictionary<String, String> dicKeyVal = null;
                    // Each hole adds one row, produced in the same column order as the header
                    // above it.
                    csvString += CCECADFeatureUtility.GetHoleInfoForDisplaying(holeInfo,
                                                  tmprDoc.GetDocumentDisplayUnitAsString(),
                                                  tmprDoc.GetDocumentDisplayAngularUnitAsString(),
                                                  tmprDoc.GetDisplayConverFactor(),
                                                  tmprDoc.GetAngularDisplayConverFactor(),
                                                  this.CADDocument.GetDocumentPrecession(), true, ref dicKeyVal);
                    csvString += "\n";
                    // Only the returned string goes into the file. The dictionary that the call
                    // may fill is cleared and released.
                    if (dicKeyVal != null)
                    {
                        dicKeyVal.Clear();
                        dicKeyVal = null;
                    }
                }
            }
            return csvString;
        }

        /// <summary>
        /// The Entity On pick cntl's On clear click will clear the search results and highlights.
        /// </summary>
        /// <param name="sender"></param>
        private void PickCtrl_PickCtrlOnDataClearEvent(object sender)
        {
            // Events from anything other than a pick control do nothing.
            DRARINIXPickCtrl pickControl = sender as DRARINIXPickCtrl;
            if (pickControl != null)
            {
                // The Tag values decide which result list is cleared. Controls with other tags
                // only clear the selection and the tree highlight.
                switch (pickControl.Tag.ToString())
                {
                    case "searchfilletpickctrl":
                        {
                            // Search is disabled and the fillet list is emptied, so a later
                            // highlight shows none of the old faces.
                            drarinixFilletOKButton.Enabled = false;
                            m_BlendResultList.Clear();
                        }
                        break;
                    case "searchholepickctrl":
                        {
                            // Save goes off together with the hole results, because there is
                            // nothing left to export.
                            drarinixHoleOKButton.Enabled = false;
                            drarinixSaveButton.Enabled = false;
                            m_DetailResultList.Clear();
                        }
                        break;
                }
                CADDocument.ClearSelectedEntities();
                CADDocument.RefreshDisplay();
                // The tree's selected nodes are cleared too, so the document tree no longer marks
                // the old results.
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            }
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the disposing path and only when it exists; the
            // base class then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXSearchFeatures));
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixSearchFilletPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixFilletOKButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.FilletRadiusGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixSearchFilletOptionComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixFilletNumericSpinControl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixSearchHolePanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixSaveButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixHoleOKButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixSearchHoleTypeComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixGroupBox3 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixSearchHoleOptionComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixHoleNumericSpinControl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.drarinixToolTip1 = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.drarinixTabControl1 = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.SearchFeaturesHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.drarinixSearchFilletPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilletRadiusGroupBox)).BeginInit();
            this.FilletRadiusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchFilletOptionComboBox)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.drarinixSearchHolePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchHoleTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox3)).BeginInit();
            this.drarinixGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchHoleOptionComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.myDialog.Appearance = appearance3;
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.drarinixTabControl1);
            this.myDialog.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Size = new System.Drawing.Size(204, 153);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixTabControl1, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            //
            // Ok
            //
            this.Ok.Location =  new System.Drawing.Point(-9297,
                                -19);
            this.Ok.Size = new System.Drawing.Size(14, 17);
            this.Ok.Visible = false;
            //
            // Cancel
            //
            this.Cancel.Location = new System.Drawing.Point(
                                -9183,
                                -19);
            this.Cancel.Size = new System.Drawing.Size(14, 17);
            //
            // helpButton
            //
            this.helpButton.Visible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.drarinixSearchFilletPanel);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(202, 152);
            // 
            // drarinixSearchFilletPanel
            // 
            appearance48.BackColor = System.Drawing.Color.White;
            this.drarinixSearchFilletPanel.Appearance = appearance48;
            this.drarinixSearchFilletPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixSearchFilletPanel.ClientArea
            // 
            this.drarinixSearchFilletPanel.ClientArea.Controls.Add(this.drarinixFilletOKButton);
            this.drarinixSearchFilletPanel.ClientArea.Controls.Add(this.FilletRadiusGroupBox);
            this.drarinixSearchFilletPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixSearchFilletPanel.Margin = new System.Windows.Forms.Padding(0);
            this.drarinixSearchFilletPanel.Name = "drarinixSearchFilletPanel";
            this.drarinixSearchFilletPanel.Size = new System.Drawing.Size(202, 152);
            this.drarinixSearchFilletPanel.TabIndex = 12;
            // 
            // drarinixFilletOKButton
            // 
            this.drarinixFilletOKButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance1.Image = ((object)(resources.GetObject("appearance6.Image")));
            this.drarinixFilletOKButton.Appearance = appearance1;
            this.drarinixFilletOKButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.drarinixFilletOKButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixFilletOKButton.HotTrackAppearance = appearance2;
            this.drarinixFilletOKButton.Location = new System.Drawing.Point(115, 77);
            this.drarinixFilletOKButton.Name = "drarinixFilletOKButton";
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixFilletOKButton.PressedAppearance = appearance6;
            this.drarinixFilletOKButton.ShowFocusRect = false;
            this.drarinixFilletOKButton.ShowOutline = false;
            this.drarinixFilletOKButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixFilletOKButton.TabIndex = 2;
            this.drarinixFilletOKButton.Text = "S&earch";
            this.drarinixFilletOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixFilletOKButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixFilletOKButton.Click += new System.EventHandler(this.drarinixOKButton_Click);
            // 
            // FilletRadiusGroupBox
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BackColor2 = System.Drawing.Color.Transparent;
            this.FilletRadiusGroupBox.Appearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance8.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.FilletRadiusGroupBox.ContentAreaAppearance = appearance8;
            this.FilletRadiusGroupBox.Controls.Add(this.drarinixSearchFilletOptionComboBox);
            this.FilletRadiusGroupBox.Controls.Add(this.drarinixFilletNumericSpinControl);
            this.FilletRadiusGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.FilletRadiusGroupBox.HeaderAppearance = appearance9;
            this.FilletRadiusGroupBox.Location = new System.Drawing.Point(3, 1);
            this.FilletRadiusGroupBox.Name = "FilletRadiusGroupBox";
            this.FilletRadiusGroupBox.Size = new System.Drawing.Size(195, 71);
            this.FilletRadiusGroupBox.TabIndex = 1;
            this.FilletRadiusGroupBox.Text = "Radius";
            // 
            // drarinixSearchFilletOptionComboBox
            // 
            this.drarinixSearchFilletOptionComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixSearchFilletOptionComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixSearchFilletOptionComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem1.DataValue = "any";
            valueListItem2.DataValue = "equal to";
            valueListItem3.DataValue = "less than or equal to";
            valueListItem4.DataValue = "greater than or equal to";
            valueListItem5.DataValue = "equal to selected";
            this.drarinixSearchFilletOptionComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5});
            this.drarinixSearchFilletOptionComboBox.Location = new System.Drawing.Point(6, 16);
            this.drarinixSearchFilletOptionComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixSearchFilletOptionComboBox.Name = "drarinixSearchFilletOptionComboBox";
            this.drarinixSearchFilletOptionComboBox.Size = new System.Drawing.Size(183, 21);
            this.drarinixSearchFilletOptionComboBox.TabIndex = 0;
            this.drarinixSearchFilletOptionComboBox.ValueChanged += new System.EventHandler(this.drarinixSearchFilletOptionComboBox_ValueChanged);
            // 
            // drarinixFilletNumericSpinControl
            // 
            this.drarinixFilletNumericSpinControl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DEGREE;
            this.drarinixFilletNumericSpinControl.AutoSize = true;
            this.drarinixFilletNumericSpinControl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixFilletNumericSpinControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixFilletNumericSpinControl.Increment = 0.10000000000000001;
            this.drarinixFilletNumericSpinControl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixFilletNumericSpinControl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MILLIMETER;
            this.drarinixFilletNumericSpinControl.Location = new System.Drawing.Point(6, 43);
            this.drarinixFilletNumericSpinControl.Margin = new System.Windows.Forms.Padding(4);
            this.drarinixFilletNumericSpinControl.MaxValue = int.MaxValue;
            this.drarinixFilletNumericSpinControl.MinValue = int.MinValue;
            this.drarinixFilletNumericSpinControl.Name = "drarinixFilletNumericSpinControl";
            this.drarinixFilletNumericSpinControl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixFilletNumericSpinControl.PrecessionValue = 3;
            this.drarinixFilletNumericSpinControl.Size = new System.Drawing.Size(183, 24);
            this.drarinixFilletNumericSpinControl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.drarinixFilletNumericSpinControl.TabIndex = 1;
            this.drarinixFilletNumericSpinControl.UnitType = DRARINIX.LorlaLio.UnitType.LinearType;
            this.drarinixFilletNumericSpinControl.Value = 0;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.drarinixSearchHolePanel);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(202, 152);
            // 
            // drarinixSearchHolePanel
            // 
            appearance10.BackColor = System.Drawing.Color.White;
            this.drarinixSearchHolePanel.Appearance = appearance10;
            this.drarinixSearchHolePanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixSearchHolePanel.ClientArea
            // 
            this.drarinixSearchHolePanel.ClientArea.Controls.Add(this.drarinixSaveButton);
            this.drarinixSearchHolePanel.ClientArea.Controls.Add(this.drarinixHoleOKButton);
            this.drarinixSearchHolePanel.ClientArea.Controls.Add(this.drarinixSearchHoleTypeComboBox);
            this.drarinixSearchHolePanel.ClientArea.Controls.Add(this.drarinixGroupBox3);
            this.drarinixSearchHolePanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixSearchHolePanel.Margin = new System.Windows.Forms.Padding(0) ;
            this.drarinixSearchHolePanel.Name = "drarinixSearchHolePanel";
            this.drarinixSearchHolePanel.Size = new System.Drawing.Size(202, 152);
            this.drarinixSearchHolePanel.TabIndex = 17;
            // 
            // drarinixSaveButton
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance11.Image = ((object)(resources.GetObject("appearance15.Image")));
            this.drarinixSaveButton.Appearance = appearance11;
            this.drarinixSaveButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.drarinixSaveButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixSaveButton.HotTrackAppearance = appearance12;
            this.drarinixSaveButton.Location = new System.Drawing.Point(4, 106);
            this.drarinixSaveButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixSaveButton.Name = "drarinixSaveButton";
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixSaveButton.PressedAppearance = appearance13;
            this.drarinixSaveButton.ShowFocusRect = false;
            this.drarinixSaveButton.ShowOutline = false;
            this.drarinixSaveButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixSaveButton.TabIndex = 2;
            this.drarinixSaveButton.Text = "&Save";
            this.drarinixSaveButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixSaveButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixSaveButton.Visible = false;
            this.drarinixSaveButton.Click += new System.EventHandler(this.drarinixSaveButton_Click);

            // 
            // drarinixHoleOKButton
            // 
            this.drarinixHoleOKButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance14.Image = ((object)(resources.GetObject("appearance18.Image")));
            this.drarinixHoleOKButton.Appearance = appearance14;
            this.drarinixHoleOKButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.drarinixHoleOKButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixHoleOKButton.HotTrackAppearance = appearance15;
            this.drarinixHoleOKButton.Location = new System.Drawing.Point(115, 106);
            this.drarinixHoleOKButton.Name = "drarinixHoleOKButton";
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixHoleOKButton.PressedAppearance = appearance16;
            this.drarinixHoleOKButton.ShowFocusRect = false;
            this.drarinixHoleOKButton.ShowOutline = false;
            this.drarinixHoleOKButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixHoleOKButton.TabIndex = 3;
            this.drarinixHoleOKButton.Text = "S&earch";
            this.drarinixHoleOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixHoleOKButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixHoleOKButton.Click += new System.EventHandler(this.drarinixOKButton_Click);
            // 
            // drarinixSearchHoleTypeComboBox
            // 
            this.drarinixSearchHoleTypeComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixSearchHoleTypeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixSearchHoleTypeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem6.DataValue = "ValueListItem0";
            valueListItem6.DisplayText = "Diameter";
            valueListItem7.DataValue = "ValueListItem1";
            valueListItem7.DisplayText = "Depth";
            valueListItem8.DataValue = "ValueListItem2";
            valueListItem8.DisplayText = "Taper Angle";
            this.drarinixSearchHoleTypeComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem6,
            valueListItem7,
            valueListItem8});
            this.drarinixSearchHoleTypeComboBox.Location = new System.Drawing.Point(9, 17);
            this.drarinixSearchHoleTypeComboBox.Name = "drarinixSearchHoleTypeComboBox";
            this.drarinixSearchHoleTypeComboBox.Size = new System.Drawing.Size(183, 21);
            this.drarinixSearchHoleTypeComboBox.TabIndex = 0;
            this.drarinixSearchHoleTypeComboBox.ValueChanged += new System.EventHandler(this.drarinixSearchHoleTypeComboBox_ValueChanged);
            // 
            // drarinixGroupBox3
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox3.Appearance = appearance18;
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance19.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox3.ContentAreaAppearance = appearance19;
            this.drarinixGroupBox3.Controls.Add(this.drarinixSearchHoleOptionComboBox);
            this.drarinixGroupBox3.Controls.Add(this.drarinixHoleNumericSpinControl);
            this.drarinixGroupBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox3.HeaderAppearance = appearance20;
            this.drarinixGroupBox3.Location = new System.Drawing.Point(3, 1);
            this.drarinixGroupBox3.Name = "drarinixGroupBox3";
            this.drarinixGroupBox3.Size = new System.Drawing.Size(195, 97);
            this.drarinixGroupBox3.TabIndex = 1;
            this.drarinixGroupBox3.Text = "Search Parameters";
            // 
            // drarinixSearchHoleOptionComboBox
            // 
            this.drarinixSearchHoleOptionComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixSearchHoleOptionComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixSearchHoleOptionComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem9.DataValue = "any";
            valueListItem10.DataValue = "equal to";
            valueListItem11.DataValue = "less than or equal to";
            valueListItem12.DataValue = "greater than or equal to";
            valueListItem13.DataValue = "equal to selected";
            this.drarinixSearchHoleOptionComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13});
            this.drarinixSearchHoleOptionComboBox.Location = new System.Drawing.Point(6, 43);
            this.drarinixSearchHoleOptionComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixSearchHoleOptionComboBox.Name = "drarinixSearchHoleOptionComboBox";
            this.drarinixSearchHoleOptionComboBox.Size = new System.Drawing.Size(183, 21);
            this.drarinixSearchHoleOptionComboBox.TabIndex = 1;
            this.drarinixSearchHoleOptionComboBox.ValueChanged += new System.EventHandler(this.drarinixSearchHoleOptionComboBox_ValueChanged);
            // 
            // drarinixHoleNumericSpinControl
            // 
            this.drarinixHoleNumericSpinControl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DEGREE;
            this.drarinixHoleNumericSpinControl.AutoSize = true;
            this.drarinixHoleNumericSpinControl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixHoleNumericSpinControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixHoleNumericSpinControl.Increment = 0.10000000000000001;
            this.drarinixHoleNumericSpinControl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixHoleNumericSpinControl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MILLIMETER;
            this.drarinixHoleNumericSpinControl.Location = new System.Drawing.Point(6, 70);
            this.drarinixHoleNumericSpinControl.Margin = new System.Windows.Forms.Padding(4);
            this.drarinixHoleNumericSpinControl.MaxValue = int.MaxValue;
            this.drarinixHoleNumericSpinControl.MinValue = int.MinValue;
            this.drarinixHoleNumericSpinControl.Name = "drarinixHoleNumericSpinControl";
            this.drarinixHoleNumericSpinControl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixHoleNumericSpinControl.PrecessionValue = 3;
            this.drarinixHoleNumericSpinControl.Size = new System.Drawing.Size(183, 24);
            this.drarinixHoleNumericSpinControl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.drarinixHoleNumericSpinControl.TabIndex = 2;
            this.drarinixHoleNumericSpinControl.UnitType = DRARINIX.LorlaLio.UnitType.LinearType;
            this.drarinixHoleNumericSpinControl.Value = 0;
            // 
            // drarinixToolTip1
            // 
            this.drarinixToolTip1.ContainingControl = this;
            this.drarinixToolTip1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
            this.drarinixToolTip1.InitialDelay = 100;
            // 
            // drarinixTabControl1
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixTabControl1.Appearance = appearance22;
            this.drarinixTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.drarinixTabControl1.Location = new System.Drawing.Point(1, 0);
            this.drarinixTabControl1.Name = "drarinixTabControl1";
            this.drarinixTabControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] { this.SearchFeaturesHeaderLabel });
            this.drarinixTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.drarinixTabControl1.Size = new System.Drawing.Size(202, 152);
            this.drarinixTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.drarinixTabControl1.TabIndex = 2;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Key = "Search Fillet";
            ultraTab1.Text = "Search Fillet";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Key = "Search Holes";
            ultraTab2.Text = "Search Holes";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.drarinixTabControl1.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.drarinixTabControl1_ActiveTabChanged);

            // ultraTabSharedControlsPage1
            this.ultraTabSharedControlsPage1.Controls.Add(this.SearchFeaturesHeaderLabel);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(202, 152);
            // 
            // SearchFeaturesHeaderLabel
            // 
            appearance21.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance21.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
            appearance21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance21.TextHAlignAsString = "Left";
            appearance21.TextVAlignAsString = "Middle";
            this.SearchFeaturesHeaderLabel.Appearance = appearance21;
            this.SearchFeaturesHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SearchFeaturesHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SearchFeaturesHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.SearchFeaturesHeaderLabel.Name = "SearchFeaturesHeaderLabel";
            this.SearchFeaturesHeaderLabel.Size = new System.Drawing.Size(202, 19);
            this.SearchFeaturesHeaderLabel.TabIndex = 3;
            this.SearchFeaturesHeaderLabel.Text = "Search Features";
            this.SearchFeaturesHeaderLabel.Visible = false;
            //
            // DRARINIXSearchFeatures Layout
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DRARINIXSearchFeatures";
            this.Size = new System.Drawing.Size(204,153);
            this.myDialog.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.drarinixSearchFilletPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FilletRadiusGroupBox)).EndInit();
            this.FilletRadiusGroupBox.ResumeLayout(false);
            this.FilletRadiusGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchFilletOptionComboBox)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.drarinixSearchHolePanel.ResumeLayout(false);
            this.drarinixSearchHolePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchHoleTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox3)).EndInit();
            this.drarinixGroupBox3.ResumeLayout(false);
            this.drarinixGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchHoleOptionComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
