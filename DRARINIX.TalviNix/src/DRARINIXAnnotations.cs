/*
 * Runs an interactive tool that puts a text note on the model. The user picks an anchor point on
 * geometry or types it into the location control, enters the text, and can also fix where the text
 * sits at the far end of a leader. Clicking OK turns this into a note PMI node. The pick
 * callbacks, the UI event handlers and both redraw paths read and write the same fields:
 * PickCountLeader, the two leader points, the text, the colour and the font handler. Several
 * handlers delete the feature's GL display list after a change, and ReDraw (immediate mode) or
 * Redraw_CoreProfile then rebuilds the preview from those fields. Initialize must run before any
 * pick or redraw because it sets up the display node, colour and display control; End clears the
 * state again.
 */
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.CADDocuments;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// DRARINIXAnnotations feature provides subSession option to create annotations on document.
    /// </summary>
    public partial class DRARINIXAnnotations : CADFeatureBase, IFeatureUI, ICADFeature, 
        DRARINIX.EnSuiteUIUtility.ITreeEvents
    {
        /// <summary>
        /// Focus states of the location control. The focus handler below compares info.ToString()
        /// with "Location", which is the string this enum's Location member produces.
        /// </summary>
        enum AnnotationFocusInfo
        {
            Location = 0,
            Text
        };

        /// <summary>
        /// Pick progress for the anchor and leader. 0 means no anchor yet. 1 means the anchor is
        /// set and the leader end follows the mouse. 2 means the leader end is fixed.
        /// SetEnableOkButton, both redraw paths and the mouse-move handlers all branch on this
        /// value.
        /// </summary>
        private int PickCountLeader = 0;

        /// <summary>
        /// Outputs of GetArrowPoints when the leader is drawn after the second pick. End sets them
        /// to null and Initialize allocates them again.
        /// </summary>
        private double[] m_dArowTopPoint = new double[3];
        private double[] m_dArowBotmPoint = new double[3];
        private double[] m_dArowShrpPoint = new double[3];
        /// <summary>
        /// Point where the text sits when a leader is used. It stays null until the first mouse
        /// move or leader pick after the anchor, and the clear handler and End reset it to null.
        /// </summary>
        private double[] m_dLeaderEndPoint = null;
        /// <summary>
        /// Anchor point picked on the geometry. Without a leader the text is placed here; with a
        /// leader this is where the leader points back to. Coordinates come from Mouse3DPoint, from
        /// the location control divided by the display factor, or from GetLocation after a tree
        /// selection.
        /// </summary>
        private double[] m_dLeaderStartPoint = null;
        /// <summary>
        /// Flipped by every CheckedChanged of the leader checkbox rather than read from its Checked
        /// property. It therefore matches the box only while each change raises that event exactly
        /// once.
        /// </summary>
        private bool m_bIsLeader = false;

        /// <summary>
        /// Annotation text with all "\r\n" pairs removed. Null or empty text blocks the OK button
        /// and skips text drawing.
        /// </summary>
        private string m_sNoteString = null;
        /// <summary>
        /// Toggled by the "Flat to Screen" checkbox and passed unchanged to
        /// AnnotationPMINode.Create.
        /// </summary>
        private bool m_bIsViewNormal = false;

        /// <summary>
        /// RGBA colour as floats from 0 to 1, with alpha always 1. The default blue of the picker
        /// gives {0, 0, 1, 1}.
        /// </summary>
        private float[] m_fPickedTextColor = null;
        // Font Handler for Display and measure text
        private DRARINIXFontHandler m_fontHandler = null;
        /// <summary>
        /// Set to false by the OK button so that End does not call EndFontDisplay on the handler,
        /// which the created note takes over through SetEsFontHandle.
        /// </summary>
        private bool m_bClearFontHandle = true;

        // display control to get the DC
        private OpenGlDisplayControl m_DocumentDispCtrl = null;

        #region Features UI COM ebedded attributes 
        /// <summary>
        /// Designer component container, disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DRARINIX.LorlaLio.DRARINIXLabel DRARINIXAnnotHeaderLabel;
        public DRARINIX.LorlaLio.DRARINIXButton closeButton;
        protected DRARINIX.LorlaLio.DRARINIXButton drarinixAnnotOkButton;
        protected DRARINIX.LorlaLio.DRARINIXButton drarinixAnnotCloseButton;

        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox2;
        private DRARINIX.LorlaLio.DRARINIXEditBox drarinixAnnotTextBox;
        private DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl drarinixAnnotLocationCtrl;
        private DRARINIX.LorlaLio.DRARINIXNumericSpinControl annotTextSizeNumSpinCtrl;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
        private UltraColorPicker textColorPicker;
        private UltraFontNameEditor fontEditor;
        private DRARINIX.LorlaLio.DRARINIXCheckBox drarinixAnnotleaderChkBox;

        private DRARINIX.LorlaLio.DRARINIXCheckBox Bold;
        private DRARINIX.LorlaLio.DRARINIXCheckBox Italic;
        private DRARINIX.LorlaLio.DRARINIXCheckBox viewNormalCheckBox;
        #endregion
        /// <summary>
        /// Initializes a new instance of the DRARINIXAnnotations class.
        /// </summary>
        public DRARINIXAnnotations()
        {
            // The controls must exist before InitializeControlMembers disables the OK button and
            // before the text box handler is attached.
            InitializeComponent();
            InitializeControlMembers();
            this.drarinixAnnotTextBox.ValueChanged += new System.EventHandler(this.drarinixAnnotTextBox_ValueChanged);
            // A zeroed anchor lets ReDraw pass its null check before any pick. End sets this field
            // to null, so after End the anchor stays null until the next pick or location entry.
            m_dLeaderStartPoint = new double[3];
            m_dLeaderStartPoint[0] = m_dLeaderStartPoint[1] = m_dLeaderStartPoint[2] = 0.00;
        }
        #region IFeatureUI implementations

        /// <summary>
        /// The name of this feature should be returned.
        /// </summary>
        public string GetFeatureName()
        {
            return "DRARINIXAnnotations";
        }

        /// <summary>
        /// The HasUI function should return if a user interface is implemented 
        /// to receive input from the user.
        /// </summary>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// The IsFeatureUIDocked function should return if the user interface is 
        /// to be displayed docked or not.
        /// </summary>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// The GetFeatureUIHeigth function should return the height of the user interface.
        /// Remarks: This function is only considered in case the function IsFeatureUIDocked 
        /// returns 'true'.
        /// </summary>
        public int GetFeatureUIHeight()
        {
            return 231;
        }

        /// <summary>
        /// This method is called to redraw the graphical entities of this feature on the display.
        /// </summary>
        public void ReDraw()
        {
            // Nothing can be drawn without an anchor, and a leader preview also needs its end
            // point.
            if (m_dLeaderStartPoint == null)
            {
                return;
            }
            if (m_bIsLeader && m_dLeaderEndPoint == null)
            {
                return;
            }

            // The global GL text size is saved here and restored at the end, so other drawing code
            // keeps its own size.
            double dTextSize = DRARINIX.DisplayUtility.GlUtility.GL3DTextWidth;
            double factor = CADDocument.GetDisplayConverFactor();
            // The spin value is in display units and is divided by the document's display factor.
            // For example, a value of 2 with a factor of 10 sets a GL text size of 0.2.
            GlUtility.SetGlTextSize(Convert.ToDouble(annotTextSizeNumSpinCtrl.Value) / factor);

            double[] glTransformation = new double[16];
            double[] ScreenX = new double[3];
            double[] ScreenY = new double[3];
            double[] ScreenZ = new double[3];
            // ScreenX, ScreenY and ScreenZ are the current view axes. The text is laid out in the
            // plane of ScreenX and ScreenY.
            GlUtility.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
            double[] dReverseX = new double[3];
            // The reversed axes point left and down on screen. They move the text below the leader
            // end and, when needed, to the left of it.
            dReverseX[0] = ScreenX[0] * -1.0;
            dReverseX[1] = ScreenX[1] * -1.0;
            dReverseX[2] = ScreenX[2] * -1.0;
            double[] dReverseY = new double[3];
            dReverseY[0] = ScreenY[0] * -1.0;
            dReverseY[1] = ScreenY[1] * -1.0;
            dReverseY[2] = ScreenY[2] * -1.0;

            // The old display list is deleted so that the CreateNewList call in the drawing
            // helpers records a fresh one.
            if (GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }

            // The colour must exist before SetFontHandler creates a handler, because the handler
            // is given m_fPickedTextColor as its display colour.
            SetPickedTextColor();

            SetFontHandler();

            if (m_sNoteString != null && m_sNoteString.Length > 0)
            {
                // Glyph lists for the current text are built before the drawing helpers ask for
                // its length or draw it.
                m_fontHandler.Create3DFontListBase(m_sNoteString);
            }

            // With the leader on, only the leader path draws, even when the text is empty. Without
            // the leader, something is drawn only when both text and anchor exist.
            if (m_bIsLeader)
            {
                if (m_dLeaderEndPoint != null && m_dLeaderStartPoint != null)
                {
                    ReDrawWithLeader(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseX, dReverseY);
                }
            }
            else if (m_sNoteString != null && m_sNoteString.Length > 0 && m_dLeaderStartPoint != null)
            {
                ReDrawOnNoLeader(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseY);
            }

            // Set back the text size attribute
            GlUtility.SetGlTextSize(dTextSize);

            ScreenX = null;
            ScreenY = null;
            ScreenZ = null;
            dReverseX = null;
            dReverseY = null;
            glTransformation = null;
            dReverseY = null;
        }

        /// <summary>
        /// This is the first routine called, when an option of a feature is selected.
        /// It is called whenever the session manager receives the command
        /// to start a new feature.
        /// Please note, that this call does not necessarily mean that this feature
        /// is processed in the session manager main loop. A new sub-session may
        /// be started (provided the request to start a new feature comes from a session).
        /// </summary>
        public void Initialize()
        {
            this.Font = new Font("Arial", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.Dock = DockStyle.Fill;
            int precession = this.CADDocument.GetDocumentPrecession();

            // Builds the input mask for the size editor: five integer digits, a point, and one
            // digit per place of document precision. A precision of 3 gives "nnnnn.nnn".
            String sMaskInput = "nnnnn.";
            for (int jcount = 0; jcount < precession; jcount++)
            {
                sMaskInput = sMaskInput + "n";
            }

            annotTextSizeNumSpinCtrl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.annotTextSizeNumSpinCtrl.ultraNumericEditor1.MaskInput = sMaskInput;

            // The handler is attached here rather than in the constructor, so every call to
            // Initialize adds it again.
            this.annotTextSizeNumSpinCtrl.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.annotTextSizeNumSpinCtrl_ValueChanged);

            this.annotTextSizeNumSpinCtrl.ultraNumericEditor1.ResetValue();

            Box3D bBox = new Box3D();
            DRARINIX.MelveTor.ITreeNodeInterface ccetreeNode = (this.CADDocument.GetTree().Nodes[0]) as DRARINIX.MelveTor.ITreeNodeInterface;
            // The default text size is derived from the first tree node's bounding box. A diagonal
            // of 150 with a display factor of 1 gives 150 / 75 = 2. An empty box keeps a diagonal
            // of 1. When there is no tree node the size stays exactly 1.0 and is not scaled.
            double dSize = 1.0;
            if (ccetreeNode != null)
            {
                bBox = ccetreeNode.GetNodeBoundingBox();
                if (bBox.IsEmpty == false)
                {
                    dSize = Vector.Distance(new double[] { bBox.xmax, bBox.ymax, bBox.zmax }, new double[] { bBox.xmin, bBox.ymin, bBox.zmin });
                }
                dSize = (dSize * this.CADDocument.GetDisplayConverFactor()) / 75.0;
            }

            // Ensure picking of any type of geometry, normal case for this feature
            this.CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.ON_GEOMETRY;

            CCEUNITS docUnit = this.CADDocument.GetDocumentDisplayUnit();
            // Both the location and size controls take the document's display unit, and the size
            // step is chosen per unit. Any other unit leaves the defaults set in the designer.
            switch (docUnit)
            {
                case CCEUNITS.INCH:
                    drarinixAnnotLocationCtrl.LinearUnits = LinearUnits.INCH;
                    annotTextSizeNumSpinCtrl.LinearUnits = LinearUnits.INCH;
                    annotTextSizeNumSpinCtrl.Increment = 0.1;
                    break;
                case CCEUNITS.FEET:
                    drarinixAnnotLocationCtrl.LinearUnits = LinearUnits.FEET;
                    annotTextSizeNumSpinCtrl.LinearUnits = LinearUnits.FEET;
                    annotTextSizeNumSpinCtrl.Increment = 0.05;
                    break;
                case CCEUNITS.MILIMETERS:
                    drarinixAnnotLocationCtrl.LinearUnits = LinearUnits.MILIMETERS;
                    annotTextSizeNumSpinCtrl.LinearUnits = LinearUnits.MILIMETERS;
                    annotTextSizeNumSpinCtrl.Increment = 0.001;
                    break;
                case CCEUNITS.METERS:
                    drarinixAnnotLocationCtrl.LinearUnits = LinearUnits.METERS;
                    annotTextSizeNumSpinCtrl.LinearUnits = LinearUnits.METERS;
                    annotTextSizeNumSpinCtrl.Increment = 1;
                    break;
            }

            // in case the tree selection changes, we need to set the value to text-color picked color
            if (m_fPickedTextColor == null)
            {
                // The colour is only seeded when none exists, so a colour kept from before is not
                // overwritten. If there is no picker, opaque black is used.
                if (textColorPicker != null)
                {
                    m_fPickedTextColor = new float[4];
                    m_fPickedTextColor[0] = (float)(textColorPicker.Color.R / 255.0);
                    m_fPickedTextColor[1] = (float)(textColorPicker.Color.G / 255.0);
                    m_fPickedTextColor[2] = (float)(textColorPicker.Color.B / 255.0);
                    m_fPickedTextColor[3] = 1.0f;
                }
                else
                {
                    m_fPickedTextColor = new float[4];
                    m_fPickedTextColor[0] = 0.0f;
                    m_fPickedTextColor[1] = 0.0f;
                    m_fPickedTextColor[2] = 0.0f;
                    m_fPickedTextColor[3] = 1.0f;
                }
            }

            // UpdateAnnotationTextFont does nothing while m_DocumentDispCtrl is null, and that
            // field is only assigned at the end of this method.
            annotTextSizeNumSpinCtrl.Value = dSize;

            int pickFilter = 7;
            SetPickFilter(pickFilter);

            // If the box was not already checked, its CheckedChanged handler runs and flips
            // m_bIsLeader.
            drarinixAnnotleaderChkBox.Checked = true;
            // End sets the arrow buffers to null, so they are allocated again on every start.
            m_dArowTopPoint = new double[3];
            m_dArowBotmPoint = new double[3];
            m_dArowShrpPoint = new double[3];
            CreateFeatureDisplayNode();
            // This display control supplies the DC that each new font handler draws with.
            this.m_DocumentDispCtrl = (this.Document as CADDocumentBase).DisplayControl;
        }

        private void annotTextSizeNumSpinCtrl_ValueChanged(object sender, System.EventArgs e)
        {
            // The font handler is rebuilt because the text size is part of the handler.
            UpdateAnnotationTextFont();
        }

        /// <summary>
        ///  This is the last routine called, it indicates the end of the feature.
        /// </summary>
        public void End()
        {
            // All pick state is cleared so that a later Initialize starts with no anchor, no
            // leader end and PickCountLeader at 0.
            m_dArowTopPoint = null;
            m_dArowShrpPoint = null;
            m_dArowBotmPoint = null;
            m_dLeaderEndPoint = null;
            m_dLeaderStartPoint = null;
            m_fPickedTextColor = null;
            PickCountLeader = 0;

            // Releasing the font handler will introduce a change in the current transformation matrix
            // So display needs to be refreshed after the font handler is released. The release should
            // be done right before igrpahics context is destroyed - that is before display object 
            // is removed from engine.
            if (m_fontHandler != null && m_bClearFontHandle == true)
            {
                m_fontHandler.EndFontDisplay();
            }
            // The reference is dropped even when the handler was not released, because after OK
            // the created note owns it.
            m_fontHandler = null;

            // Clears both the tree selection and the feature's display node so that no highlight
            // or preview is left behind.
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            ClearFeatureDisplayNode();
        }

        /// <summary>
        /// This is the event handler for the selection of a node (IN CADTree).
        /// This function is called when the selection is changed by a single mouse click or arrow keys,
        /// if HasTreeComponent is overwritten in a feature.
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="node">Selected node.</param>
        /// <returns>If update of tree is requiered, true else false.</returns>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            bool bDisplayOK = false;
            if (node != null)
            {
                double[] PickedPoint = new double[3];
                // The node is wrapped as a Pair of its child count and itself, in the shape the
                // location control's SetPickedEntity expects. The picked point passed along is all
                // zeros.
                Pair tnTreeNode = new Pair((node as DRARINIXTreeNode).Nodes.Count, node);
                ArrayList pickedEntityList = new ArrayList();
                pickedEntityList.Add(tnTreeNode);
                bDisplayOK = DisplayAnnotationProperties(pickedEntityList, PickedPoint);
                if (bDisplayOK == true)
                {
                    if (m_dLeaderStartPoint != null)
                    {
                        m_dLeaderStartPoint = null;
                    }
                    // The anchor is taken from the location control, which has just been filled
                    // from the selected node.
                    m_dLeaderStartPoint = drarinixAnnotLocationCtrl.GetLocation();
                    CADDocument.ClearSelectedEntities();
                    // The document selection is replaced by this node alone, paired with -1.
                    CADDocument.AddSelectedEntity(new Pair(-1, node));
                    PickCountLeader = 1;
                }
            }
            return bDisplayOK;
        }
        /// <summary>
        /// This gets invoked when the tree lost its focus.
        /// </summary>
        public void OnTreeLostFocus()
        {
            // nothing to be done for this feature.
        }
        #endregion IFeatureUI implementations

        #region Private Methods
        /// <summary>
        /// Places the annotation as a note PMI of the model: the text at the leader's end (or at
        /// the picked point without a leader), in the current view's plane, with its font, size,
        /// style and colour, and a leader back to the picked point.
        /// </summary>
        private void CreateSelectedAnnotationNode()
        {
            // Nothing is created without text and an anchor, or with the leader on but no end
            // point. The OK button is only enabled once these conditions hold.
            if (string.IsNullOrEmpty(m_sNoteString) || m_dLeaderStartPoint == null || (m_bIsLeader && m_dLeaderEndPoint == null))
                return;
            double[] ScreenX = new double[3];
            double[] ScreenY = new double[3];
            double[] ScreenZ = new double[3];
            GlUtility.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
            // Uses the text of the selected list entry, or the editor's own text when nothing is
            // selected.
            string fontName = fontEditor.SelectedIndex >= 0 ? fontEditor.Items[fontEditor.SelectedIndex].DisplayText : fontEditor.Text;
            // With a leader, the note's position is the leader end and its leader target is the
            // anchor. Without a leader, the anchor is the position and no leader target is passed.
            // The current view axes fix the plane the text lies in.
            PMIItemNode note = AnnotationPMINode.Create(CADDocument, m_sNoteString, m_bIsLeader ? m_dLeaderEndPoint : m_dLeaderStartPoint, m_bIsLeader ? m_dLeaderStartPoint : null,
                ScreenX, ScreenY, ScreenZ, m_bIsViewNormal, fontName, Convert.ToDouble(annotTextSizeNumSpinCtrl.Value), Bold.Checked, Italic.Checked, m_fPickedTextColor);
            // The note writes its text with the feature's font, whose glyphs are made in the
            // view's context (the OK button keeps End from releasing it).
            if (note != null && m_fontHandler != null)
                note.SetEsFontHandle(m_fontHandler);
        }

        private void Button_Click(object sender, System.EventArgs e)
        {
            // Buttons are told apart by their Name. The header close button and the Cancel button
            // both only reset the feature.
            DRARINIX.LorlaLio.DRARINIXButton clickedButton = (sender as DRARINIX.LorlaLio.DRARINIXButton);
            switch (clickedButton.Name)
            {
                case "drarinixAnnotOkButton":
                    CreateSelectedAnnotationNode();
                    // Cleared after the note has taken over the handler, so that End does not
                    // release glyphs the note still draws with.
                    m_bClearFontHandle = false;  // this for preventing to clear font handle
                    if (this.Document is CADDocumentBase)
                    {
                        (this.Document as CADDocumentBase).ResetFeature();
                    }
                    break;
                case "closeButton":
                case "drarinixAnnotCloseButton":
                    if (this.Document is CADDocumentBase)
                    {
                        (this.Document as CADDocumentBase).ResetFeature();
                    }
                    break;
            } //end switch
        } //end Button_Click

        private void drarinixAnnotleaderChkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The flag is flipped rather than copied from the checkbox; see the field's comment.
            if (m_bIsLeader)
            {
                m_bIsLeader = false;
            }
            else
            {
                m_bIsLeader = true;
            }

            SetEnableOkButton();
            // This handler checks for the feature display node before using it. Changing the
            // leader mode deletes the preview list so the next redraw rebuilds it in the new mode.
            if (m_featureDisplayNode != null && gl.IsList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }
            Document.RefreshDisplay();
        }

        private void drarinixAnnotLocationCtrl_FocusInfoEvent(object sender, object info)
        {
            String focusInfo = info.ToString();
            // When the location field gets focus, picking switches back to points, edges and
            // faces, using the same filter value as Initialize.
            if (focusInfo == "Location")
            {
                this.drarinixAnnotLocationCtrl.PickFilter = DRARINIXLocationCtrl.FILTER.POINT | DRARINIXLocationCtrl.FILTER.EDGE | DRARINIXLocationCtrl.FILTER.FACE;

                int pickFilter = 7;
                SetPickFilter(pickFilter);
            }
        }

        private void drarinixAnnotLocationCtrl_InfoValueChangedEvent(object sender, System.EventArgs e)
        {
            // Runs when the location control's value changes. The anchor is created if it is
            // missing, and PickCountLeader becomes 1, so a new anchor restarts the leader step.
            if (m_dLeaderStartPoint == null)
            {
                m_dLeaderStartPoint = new double[3];
            }
            PickCountLeader = 1;
            double factor = CADDocument.GetDisplayConverFactor();
            // The control shows display units, so each coordinate is divided by the display
            // factor. For example, X_Location 50 with a factor of 10 gives an anchor x of 5.
            m_dLeaderStartPoint[0] = Convert.ToDouble(drarinixAnnotLocationCtrl.X_Location) / factor;
            m_dLeaderStartPoint[1] = Convert.ToDouble(drarinixAnnotLocationCtrl.Y_Location) / factor;
            m_dLeaderStartPoint[2] = Convert.ToDouble(drarinixAnnotLocationCtrl.Z_Location) / factor;

            if (m_featureDisplayNode != null && GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }
            Document.RefreshDisplay();
            // let a pick to adjust text after pin point selection
            this.drarinixAnnotLocationCtrl.PickFilter = DRARINIXLocationCtrl.FILTER.AXIS;
            // After the anchor is set, the pick filter switches to the axis value, so the
            // following pick positions the leader end instead of choosing new geometry.
            int pickFilter = 128;
            SetPickFilter(pickFilter);
            SetEnableOkButton();
        }

        private void drarinixAnnotTextBox_ValueChanged(object sender, System.EventArgs e)
        {
            // Only complete "\r\n" pairs are removed. "a\r\nb" becomes "ab", but a lone "\n" is
            // kept.
            m_sNoteString = drarinixAnnotTextBox.Text.Replace("\r\n", string.Empty);

            if (GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }
            Document.RefreshDisplay();
            SetEnableOkButton();
        }

        #region ICADFeature Members

        OnPickSelected ICADFeature.pickProperty
        {
            // Each get returns a new delegate bound to this instance's handler.
            get { return new OnPickSelected(PickedEntity); }
        }

        OnPickValidate ICADFeature.PickValidate
        {
            get { return new OnPickValidate(PickedEntityValidate); }
        }

        OnPickMouseMove ICADFeature.pickMouseMoveProperty
        {
            get { return new OnPickMouseMove(PickMouseMoveEntities); }
        }
        #endregion

        /// <summary>
        /// Called by the pickProperty delegate to return the working status for 
        /// further pick event handling. 
        /// The working status should be true only if the picked entity suits the requirements. 
        /// Note that the status should be TRUE only if the feature consumes the event forwarded
        /// by the pick manager. All other features will not receive the event. 
        /// </summary>
        /// <param name="e">The pickevent arguments.</param>
        public bool PickedEntity(PickEventArgs e)
        {
            //To process user selected geometry
            if (e.PsIDs != null && e.PsIDs.Count > 0)
            {
                // Only the first picked entry is used. Its second item must be a DRARINIXTreeNode
                // for the location control to be updated.
                DRARINIXTreeNode TreeNode = (e.PsIDs[0] as Pair).Second as DRARINIXTreeNode;

                // Only the first pick sets the anchor. Later picks that hit geometry leave the
                // anchor alone and only refresh the location control.
                if (PickCountLeader == 0)
                {
                    if (m_dLeaderStartPoint == null)
                    {
                        m_dLeaderStartPoint = new double[3];
                    }
                    m_dLeaderStartPoint[0] = e.Mouse3DPoint[0];
                    m_dLeaderStartPoint[1] = e.Mouse3DPoint[1];
                    m_dLeaderStartPoint[2] = e.Mouse3DPoint[2];
                    PickCountLeader = 1;
                }

                // When the pick does not resolve to a tree node, the anchor is still taken from
                // the mouse point, but the location control is not updated.
                if (TreeNode != null)
                {
                    DisplayAnnotationProperties(e.PsIDs, e.Mouse3DPoint);
                }
            }
            else if (PickCountLeader == 1 && m_bIsLeader == true)
            {
                // A pick that hits no geometry, after the anchor and with the leader on, fixes the
                // leader end. The code that does this depends on the display profile.
                if (this.CADDocument.DisplayControl.DisplayControlProfileType == DISPLAYCONTROLPROFILE.IMMEDIATE_MODE)
                {
                    PickEntityForLeaderImmediateMode(e);
                }
                else
                {
                    PickEntityForLeaderCoreProfileMode(e);
                }
            }

            // Always returns false, so per the summary above the event is never marked as
            // consumed.
            return false;
        }

        public bool PickMouseMoveEntities(PickEventArgs e)
        {
            // The display profile decides which leader-tracking routine runs. Both return false
            // unless PickCountLeader is 1.
            if (this.CADDocument.DisplayControl.DisplayControlProfileType == DISPLAYCONTROLPROFILE.IMMEDIATE_MODE)
            {
                return PickMouseMoveImmediateMode(e);
            }
            else
            {
                return PickMouseMoveCoreProfileMode(e);
            }
        }

        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // delegate the validation to the location control
            drarinixAnnotLocationCtrl.PickValidate(ref pickedents);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initializes the subsession controls
        /// </summary>
        private void InitializeControlMembers()
        {
            // OK stays disabled until SetEnableOkButton finds text, an anchor and enough picks.
            drarinixAnnotOkButton.Enabled = false;
        }

        /// <summary>
        ///  Animates ,to zoom into the subtree if possible, and 
        ///  Displays the information of selected entity's on control.
        /// </summary>
        /// <param name="PickedEntityList">The current command exchange entity unique id </param>
        /// <param name="MousePicked3DPoint"> 3d pint where user picked the entity. </param>
        /// <returns>True if the entity is suit the constrains, else false.</returns>
        private bool DisplayAnnotationProperties(ArrayList PickedEntityList, double[] MousePicked3DPoint)
        {
            // The filter is switched to the leader step before the location control takes the
            // picked entity. Its result is passed back to the caller unchanged.
            SetPickFilter(128);
            bool displayOk = drarinixAnnotLocationCtrl.SetPickedEntity((Pair)PickedEntityList[0], MousePicked3DPoint, 1);
            SetEnableOkButton();
            return displayOk;
        }

        /// <summary>
        /// Enable Ok button for User Input Validation before creation of features.
        /// </summary>
        private void SetEnableOkButton()
        {
            // With a leader, OK needs text, an anchor and a fixed leader end (PickCountLeader
            // exactly 2). Without one, text and an anchor with a count of 1 or more are enough.
            if (m_bIsLeader)
            {
                if (m_sNoteString != null && m_sNoteString.Length > 0 && m_dLeaderStartPoint != null && PickCountLeader == 2)
                {
                    drarinixAnnotOkButton.Enabled = true;
                }
                else
                {
                    drarinixAnnotOkButton.Enabled = false;
                }
            }
            else
            {
                if (m_sNoteString != null && m_sNoteString.Length > 0 && m_dLeaderStartPoint != null && PickCountLeader >= 1)
                {
                    drarinixAnnotOkButton.Enabled = true;
                }
                else
                {
                    drarinixAnnotOkButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns a string of the same length made only of '1' characters: "abc" gives "111". A
        /// null input gives null.
        /// </summary>
        private String CollectTextSymboledString(String m_sNoteString)
        {
            String text = null;
            if (m_sNoteString != null)
            {
                text = "";
                for (int i = 0; i < m_sNoteString.Length; i++)
                {
                    text = text + "1";
                }
                return text;
            }
            return text;
        }

        private void drarinixAnnotTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the text box acts as OK, but only when OK is enabled.
            if (e.KeyCode == Keys.Return)
            {
                if (drarinixAnnotOkButton.Enabled == true)
                {
                    Button_Click(drarinixAnnotOkButton, (e as System.EventArgs));
                }
            }
        }

        private void drarinixAnnotTextBox_AfterEnterEditMode(object sender, System.EventArgs e)
        {
            if (this.Document == null)
            {
                return;
            }
            // Once the leader end is fixed, entering the text box sets the pick filter to 0.
            if (PickCountLeader == 2)
            {
                int pickFilter = 0;
                SetPickFilter(pickFilter);
            }
        }
        private void drarinixAnnotLocationCtrl_LocationCtrlOnDataClearEvent(object sender)
        {
            // Unlike the other handlers, this one does not check m_featureDisplayNode for null
            // before casting it.
            if (gl.IsList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }
            m_dLeaderEndPoint = null;
            m_dLeaderStartPoint = null;

            // This runs before PickCountLeader is reset, but the anchor is already null, so both
            // branches of SetEnableOkButton disable OK.
            SetEnableOkButton();
            PickCountLeader = 0;
            CADDocument.ClearSelectedEntities();
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Builds a 4x4 matrix stored as 16 values. Read row by row, refDir1, refDir2 and normalDir
        /// fill the first three columns, the text position fills the fourth, and the last row is 0,
        /// 0, 0, 1. A null array is allocated here, which the ref parameter passes back to the
        /// caller.
        /// </summary>
        private void SetTransformation(double[] txtPos, double[] refDir1, double[] refDir2, double[] normalDir, ref double[] glTransformation)
        {
            if (glTransformation == null)
            {
                glTransformation = new double[16];
            }

            glTransformation[0] = refDir1[0];
            glTransformation[4] = refDir1[1];
            glTransformation[8] = refDir1[2];

            glTransformation[1] = refDir2[0];
            glTransformation[5] = refDir2[1];
            glTransformation[9] = refDir2[2];

            glTransformation[2] = normalDir[0];
            glTransformation[6] = normalDir[1];
            glTransformation[10] = normalDir[2];

            glTransformation[3] = txtPos[0];
            glTransformation[7] = txtPos[1];
            glTransformation[11] = txtPos[2];

            // The bottom row is fixed to 0, 0, 0, 1, so the matrix has no projective part.
            glTransformation[12] = glTransformation[13] = glTransformation[14] = 0.0;
            glTransformation[15] = 1.0;
        }

        /// <summary>
        /// Channels are scaled from 0 to 255 down to 0 to 1. For example, R = 128 gives about
        /// 0.502. Alpha is forced to 1.
        /// </summary>
        private void textColorPicker_ColorChanged(object sender, EventArgs e)
        {
            if (m_fPickedTextColor == null)
            {
                m_fPickedTextColor = new float[4];
            }
            m_fPickedTextColor[0] = (float)(textColorPicker.Color.R / 255.0);
            m_fPickedTextColor[1] = (float)(textColorPicker.Color.G / 255.0);
            m_fPickedTextColor[2] = (float)(textColorPicker.Color.B / 255.0);
            m_fPickedTextColor[3] = 1.0f;

            // The preview list is deleted, and the existing font handler gets the new colour, so
            // the redraw shows it without building a new handler.
            if (GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }

            if (m_fontHandler != null)
            {
                m_fontHandler.SetDisplayColor(m_fPickedTextColor);
            }
            Document.RefreshDisplay();
        }
        private void fontEditor_ValueChanged(object sender, EventArgs e)
        {
            UpdateAnnotationTextFont();
        }

        private void UpdateAnnotationTextFont()
        {
            // Bold alone gives Bold, Italic is then OR'd in, and having both gives Bold | Italic.
            // Neither gives Regular.
            FontStyle fs = FontStyle.Regular;
            if (Bold.Checked)
            {
                fs = FontStyle.Bold;
            }

            if (Italic.Checked)
            {
                fs |= FontStyle.Italic;
            }

            // Nothing happens until Initialize has stored the display control, since the handler
            // needs its DC.
            if (m_DocumentDispCtrl != null)
            {
                if (m_fontHandler != null)
                {
                    // The old handler's display is ended before it is replaced, so each settings
                    // change releases the glyphs it made.
                    m_fontHandler.EndFontDisplay();
                    m_fontHandler = null;
                }

                // The handler's size is the spin value times the file unit's conversion factor,
                // divided by the display factor. A value of 2, a unit factor of 25.4 and a display
                // factor of 10 give 5.08.
                FileItemNode fileItemNode = (this.CADDocument.GetTree().Nodes[0]) as FileItemNode;
                double conversionfactor = this.CADDocument.GetDisplayConverFactor();

                // we convert the map units manipualted with spin control to content units of the display field
                double textSize = Convert.ToDouble(annotTextSizeNumSpinCtrl.Value) * UnitConvert.GetUnitConversionFactor(fileItemNode.GetFileUnit()) / this.CADDocument.GetDisplayConverFactor();

                String fontName = fontEditor.Items[fontEditor.SelectedIndex].DisplayText;
                bool isFixedRatio = true;

                // This uses fontEditor.Items[SelectedIndex] directly, unlike
                // CreateSelectedAnnotationNode, which falls back to the editor text when nothing
                // is selected.
                m_fontHandler = new DRARINIXFontHandler(fontName, textSize, fs, false, isFixedRatio);

                m_fontHandler.SetUnitConversionFactor(UnitConvert.GetUnitConversionFactor(fileItemNode.GetFileUnit()));
                // The handler draws in the document display control's current DC.
                m_fontHandler.SetCurrentDC(m_DocumentDispCtrl.DOCUMENTCURRENTDC, false);
                m_fontHandler.SetDisplayColor(m_fPickedTextColor);

                if (GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
                {
                    GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
                }

                // The preview list is deleted above and the display refreshed, so the text is
                // redrawn with the new font.
                m_DocumentDispCtrl.RefreshDisplay();
            }

        }
        private void Button_CheckedChanged(object sender, EventArgs e)
        {
            UpdateAnnotationTextFont();
        }

        private void viewNormalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Toggled like m_bIsLeader. It only takes effect when the note is created.
            if (m_bIsViewNormal)
            {
                m_bIsViewNormal = false;
            }
            else
            {
                m_bIsViewNormal = true;
            }
        }

        /// <summary>
        /// Drawn once the leader end is fixed. It draws the leader, works out the arrow at the
        /// anchor and draws the text at the leader end.
        /// </summary>
        private void ReDrawOnSecondPick(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY, bool bPosTxtToLeft)
        {
            //Draw Leader and arrow
            GlUtility.DrawAnnotationLeader(m_dLeaderStartPoint, m_dLeaderEndPoint, m_fPickedTextColor);

            double[] dArowDirection = new double[3];
            double[] dTemp = new double[3];

            // dTemp becomes the unit direction between the two leader points. Crossing it with
            // ScreenZ gives a perpendicular in the screen plane, which is used as the width
            // direction of the arrow head.
            Vector.FindUnitVector(m_dLeaderStartPoint, m_dLeaderEndPoint, dTemp);
            Vector.Normalize(ref dTemp);
            dArowDirection = Vector.Cross(ScreenZ, dTemp);
            GlUtility.GetArrowPoints(m_dLeaderStartPoint,
                                     dArowDirection,
                                     dTemp,
                                     m_dArowTopPoint,
                                     m_dArowBotmPoint,
                                     m_dArowShrpPoint);
            dArowDirection = null;
            dTemp = null;

            //Draw Annotation Text
            if (m_sNoteString != null && m_sNoteString.Length > 0)
            {
                double[] dTextPosition = new double[3];
                // The text origin is moved half a text height along the reversed screen Y from the
                // leader end.
                Vector.FindEndPoint(m_dLeaderEndPoint, (DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2.0), dReverseY, dTextPosition);
                // When the leader runs leftward on screen, the origin is moved left by the text's
                // own length, so the text ends at the leader end instead of starting there.
                if (bPosTxtToLeft)
                {
                    double dlge = 0.0;
                    if (m_fontHandler != null)
                    {
                        dlge = m_fontHandler.GlStringLength(m_sNoteString);
                    }
                    else
                    {
                        dlge = GlUtility.GlStringLength(m_sNoteString);
                    }
                    Vector.FindEndPoint(dTextPosition, dlge, dReverseX, dTextPosition);
                }

                // The view axes and text origin become the matrix the text is drawn with, so the
                // text faces the screen.
                SetTransformation(dTextPosition, ScreenX, ScreenY, ScreenZ, ref glTransformation);
                m_fontHandler.SetDisplayText(m_sNoteString);

                GlUtility.Draw3DAnnotationNotes(dTextPosition, glTransformation, ScreenX, m_fontHandler);

                dTextPosition = null;
            }
        }

        /// <summary>
        /// Preview while the leader end follows the mouse (PickCountLeader 1). It draws the leader
        /// line and text but computes no arrow points.
        /// </summary>
        private void ReDrawOnFirstPick(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY, bool bPosTxtToLeft)
        {
            //Draw Leader
            GlUtility.DrawAnnotationLeader(m_dLeaderStartPoint, m_dLeaderEndPoint, m_fPickedTextColor);

            // Annotation Text
            if (m_sNoteString != null && m_sNoteString.Length > 0)
            {
                double[] dTextPosition = new double[3];
                Vector.FindEndPoint(m_dLeaderEndPoint,
                                    (DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2.0),
                                    dReverseY, dTextPosition);
                if (bPosTxtToLeft)
                {
                    double dlge = 0.0;
                    if (m_fontHandler != null)
                    {
                        dlge = m_fontHandler.GlStringLength(m_sNoteString);
                    }
                    else
                    {
                        dlge = GlUtility.GlStringLength(m_sNoteString);
                    }
                    Vector.FindEndPoint(dTextPosition, dlge, dReverseX, dTextPosition);
                }

                SetTransformation(dTextPosition, ScreenX, ScreenY, ScreenZ, ref glTransformation);
                m_fontHandler.SetDisplayText(m_sNoteString);
                GlUtility.Draw3DAnnotationNotes(dTextPosition, glTransformation, ScreenX, m_fontHandler);

                dTextPosition = null;
            }
        }

        /// <summary>
        /// Without a leader the text hangs half a text height below the anchor. It is recorded into
        /// the feature's display list between CreateNewList and EndList.
        /// </summary>
        private void ReDrawOnNoLeader(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseY)
        {
            // Annotation Text
            GlUtility.CreateNewList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            // GL settings are switched on inside the list so that they are recorded together with
            // the text.
            GlUtility.GlSettingsON();
            double[] dTextPosition = new double[3];
            Vector.FindEndPoint(m_dLeaderStartPoint,
                                (DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2.0),
                                dReverseY, dTextPosition);

            SetTransformation(dTextPosition, ScreenX, ScreenY, ScreenZ, ref glTransformation);
            m_fontHandler.SetDisplayText(m_sNoteString);
            GlUtility.Draw3DAnnotationNotes(dTextPosition, glTransformation, ScreenX, m_fontHandler);

            dTextPosition = null;

            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }

        /// <summary>
        /// Decides which side the text goes on, then records either the first-pick or second-pick
        /// drawing into the feature's display list.
        /// </summary>
        private void ReDrawWithLeader(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY)
        {
            double[] screenStartPoint = new double[3];
            double[] screenLastPoint = new double[3];
            DRARINIX.DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(m_dLeaderStartPoint, screenStartPoint);
            DRARINIX.DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(m_dLeaderEndPoint, screenLastPoint);
            bool bPosTxtToLeft = false;
            // Compares x in screen coordinates. An anchor at x = 400 and a leader end at x = 250
            // puts the text to the left of the end point.
            if (screenStartPoint[0] > screenLastPoint[0])
            {
                bPosTxtToLeft = true;
            }
            screenStartPoint = null;
            screenLastPoint = null;

            // In case of one-point(just mouse-move, after selection of the first point):first delete list
            DRARINIX.DisplayUtility.GlUtility.CreateNewList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            // Settings and colour are issued after CreateNewList so that they become part of the
            // recorded list.
            DRARINIX.DisplayUtility.GlUtility.GlSettingsON();

            // The current GL colour is set to the picked text colour for the leader and arrow.
            gl.Color4d(m_fPickedTextColor[0], m_fPickedTextColor[1], m_fPickedTextColor[2], m_fPickedTextColor[3]);
            // Only a fixed leader end (count 2) draws the arrow. During mouse tracking only the
            // simpler preview is drawn.
            if (PickCountLeader == 2)
            {
                ReDrawOnSecondPick(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseX, dReverseY, bPosTxtToLeft);
            }
            else
            {
                ReDrawOnFirstPick(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseX, dReverseY, bPosTxtToLeft);
            }

            DRARINIX.DisplayUtility.GlUtility.GLSettingsOFF();
            DRARINIX.DisplayUtility.GlUtility.EndList();
        }

        /// <summary>
        /// Fixes the leader end from a pick that hit no geometry. The end is moved onto the plane
        /// through the anchor that faces the view, then PickCountLeader becomes 2.
        /// </summary>
        private void PickEntityForLeaderImmediateMode(PickEventArgs e)
        {
            //Find Transfor
            double[] CurrentX, CurrentY, CurrentZ;
            CurrentX = new double[3];
            CurrentY = new double[3];
            CurrentZ = new double[3];
            DRARINIX.DisplayUtility.GlUtility.GetCurrentTransformation(ref CurrentX, ref CurrentY, ref CurrentZ);
            CurrentX = Vector.Cross(CurrentZ, CurrentY);
            // The mouse's 3D point is only a fallback for an end that does not exist yet. An end
            // already set by mouse moves is kept unless the ray step below replaces it.
            if (m_dLeaderEndPoint == null)
            {
                m_dLeaderEndPoint = new double[3];
                m_dLeaderEndPoint[0] = e.Mouse3DPoint[0];
                m_dLeaderEndPoint[1] = e.Mouse3DPoint[1];
                m_dLeaderEndPoint[2] = e.Mouse3DPoint[2];
            }

            PickingRay mouseCursorLine;

            // The ray is built from the event's 2D mouse point, whose y counts from the viewport's
            // bottom; GetPickingRay takes it from the top.
            int[] viewport = new int[4];
            gl.GetIntegerv(gl.GL_VIEWPORT, viewport);
            DRARINIX.DisplayUtility.GlUtility.GetPickingRay(new Point((int)e.Mouse2DPoint[0], viewport[3] - (int)e.Mouse2DPoint[1]),
                out mouseCursorLine, new double[] {CADDocument.DisplayControl.CurrentViewPortData.centX,
                CADDocument.DisplayControl.CurrentViewPortData.centY, CADDocument.DisplayControl.CurrentViewPortData.centZ});

            double[] dMouseOnScreenPoint = new double[3] { mouseCursorLine.ptX, mouseCursorLine.ptY, mouseCursorLine.ptZ };
            double[] dMouseOnScreenDirec = new double[3] { mouseCursorLine.dirX, mouseCursorLine.dirY, mouseCursorLine.dirZ };
            // The picking ray's origin is tested against the plane through the anchor with the
            // view direction as its normal. For a positive distance, the end is placed at origin +
            // distance × ray direction. Otherwise the earlier end value stays.
            double dEstimatedDepth = MathUtility.GetMinDistBetweenPointAndPlane(dMouseOnScreenPoint, m_dLeaderStartPoint, CurrentZ, true);
            if (dEstimatedDepth > 0.0)
            {
                Vector.FindEndPoint(dMouseOnScreenPoint, dEstimatedDepth, dMouseOnScreenDirec, m_dLeaderEndPoint);
            }

            // The leader end is now fixed. SetEnableOkButton can enable OK, and redraws add the
            // arrow.
            PickCountLeader = 2;

            SetEnableOkButton();
            CurrentX = null;
            CurrentY = null;
            CurrentZ = null;
        }


        /// <summary>
        /// Tracks the leader end under the mouse while PickCountLeader is 1, using the same plane
        /// projection as the leader pick. It returns true only when it updated the end.
        /// </summary>
        private bool PickMouseMoveImmediateMode(PickEventArgs e)
        {
            // Before the anchor, or after the end is fixed, mouse moves leave the leader alone.
            if (PickCountLeader != 1)
            {
                return false;
            }

            if (m_dLeaderEndPoint == null)
            {
                m_dLeaderEndPoint = new double[3];
            }

            // The end is first set to the mouse's 3D point. The ray step below replaces it when
            // the plane distance is positive.
            m_dLeaderEndPoint[0] = e.Mouse3DPoint[0];
            m_dLeaderEndPoint[1] = e.Mouse3DPoint[1];
            m_dLeaderEndPoint[2] = e.Mouse3DPoint[2];

            PickingRay mouseCursorLine;

            int[] viewport = new int[4];
            gl.GetIntegerv(gl.GL_VIEWPORT, viewport);
            DRARINIX.DisplayUtility.GlUtility.GetPickingRay(
                new Point((int)e.Mouse2DPoint[0], viewport[3] - (int)e.Mouse2DPoint[1]),
                out mouseCursorLine,
                new double[]{
                                CADDocument.DisplayControl.CurrentViewPortData.centX,
                                CADDocument.DisplayControl.CurrentViewPortData.centY,
                                CADDocument.DisplayControl.CurrentViewPortData.centZ
                            });

            double[] dTempCurrentXd, dTempCurrentYd, dTempCurrentZd;
            dTempCurrentXd = new double[3];
            dTempCurrentYd = new double[3];
            dTempCurrentZd = new double[3];
            DRARINIX.DisplayUtility.GlUtility.GetCurrentTransformation(ref dTempCurrentXd, ref dTempCurrentYd, ref dTempCurrentZd);
            dTempCurrentXd = Vector.Cross(dTempCurrentZd, dTempCurrentYd);

            double[] dMouseOnScreenPoint = new double[3] { mouseCursorLine.ptX, mouseCursorLine.ptY, mouseCursorLine.ptZ };
            double[] dMouseOnScreenDirec = new double[3] { mouseCursorLine.dirX, mouseCursorLine.dirY, mouseCursorLine.dirZ };
            double dEstimatedDepth = MathUtility.GetMinDistBetweenPointAndPlane(dMouseOnScreenPoint, m_dLeaderStartPoint, dTempCurrentZd, true);
            if (dEstimatedDepth > 0.0)
            {
                Vector.FindEndPoint(dMouseOnScreenPoint, dEstimatedDepth, dMouseOnScreenDirec, m_dLeaderEndPoint);
            }
            dTempCurrentXd = null;
            dTempCurrentYd = null;
            dTempCurrentZd = null;

            // The preview list is deleted so the next redraw records the leader at the new end.
            if (GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed here. The font handler is released in End.
            if (disposing)
            {
                if (components != null) components.Dispose();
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXAnnotations));
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.Italic = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.Bold = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixAnnotleaderChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.fontEditor = new Infragistics.Win.UltraWinEditors.UltraFontNameEditor();
            this.textColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.annotTextSizeNumSpinCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.drarinixAnnotTextBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixAnnotCloseButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixAnnotOkButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.DRARINIXAnnotHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.viewNormalCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixAnnotLocationCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl();
            this.myDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            this.drarinixGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixAnnotTextBox)).BeginInit();
            this.DRARINIXAnnotHeaderLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.ClientArea.Controls.Add(this.drarinixAnnotLocationCtrl);
            this.myDialog.ClientArea.Controls.Add(this.drarinixGroupBox2);
            this.myDialog.ClientArea.Controls.Add(this.drarinixAnnotCloseButton);
            this.myDialog.ClientArea.Controls.Add(this.drarinixAnnotOkButton);
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myDialog.Size = new System.Drawing.Size(204, 211);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-14980, -10000);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-14980, -10000);
            // 
            // helpButton
            // 
            this.helpButton.Visible = false;
            // 
            // drarinixGroupBox2
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox2.Appearance = appearance1;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance2.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox2.ContentAreaAppearance = appearance2;
            this.drarinixGroupBox2.Controls.Add(this.viewNormalCheckBox);
            this.drarinixGroupBox2.Controls.Add(this.Italic);
            this.drarinixGroupBox2.Controls.Add(this.Bold);
            this.drarinixGroupBox2.Controls.Add(this.drarinixAnnotleaderChkBox);
            this.drarinixGroupBox2.Controls.Add(this.fontEditor);
            this.drarinixGroupBox2.Controls.Add(this.textColorPicker);
            this.drarinixGroupBox2.Controls.Add(this.drarinixLabel2);
            this.drarinixGroupBox2.Controls.Add(this.annotTextSizeNumSpinCtrl);
            this.drarinixGroupBox2.Controls.Add(this.drarinixAnnotTextBox);
            this.drarinixGroupBox2.Font = new System.Drawing.Font("Arial", 8.25F);
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance3;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(4, 40);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(195, 117);
            this.drarinixGroupBox2.TabIndex = 17;
            this.drarinixGroupBox2.Text = "Text";
            // 
            // Italic
            // 
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance4.BorderColor2 = System.Drawing.Color.Gray;
            appearance4.FontData.BoldAsString = "True";
            appearance4.FontData.ItalicAsString = "True";
            appearance4.FontData.Name = "Times New Roman";
            appearance4.TextHAlignAsString = "Center";
            appearance4.TextVAlignAsString = "Middle";
            this.Italic.Appearance = appearance4;
            this.Italic.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.Italic.Location = new System.Drawing.Point(171, 89);
            this.Italic.Name = "Italic";
            this.Italic.Size = new System.Drawing.Size(18, 21);
            this.Italic.Style = Infragistics.Win.EditCheckStyle.Button;
            this.Italic.TabIndex = 123;
            this.Italic.Text = "I";
            this.Italic.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.Italic.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.Italic.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
            // 
            // Bold
            // 
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance5.BorderColor2 = System.Drawing.Color.Gray;
            appearance5.FontData.BoldAsString = "True";
            appearance5.FontData.Name = "Times New Roman";
            appearance5.TextHAlignAsString = "Center";
            appearance5.TextVAlignAsString = "Middle";
            this.Bold.Appearance = appearance5;
            this.Bold.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.Bold.Location = new System.Drawing.Point(146, 89);
            this.Bold.Name = "Bold";
            this.Bold.Size = new System.Drawing.Size(18, 21);
            this.Bold.Style = Infragistics.Win.EditCheckStyle.Button;
            this.Bold.TabIndex = 122;
            this.Bold.Text = "B";
            this.Bold.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.Bold.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.Bold.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
            // 
            // drarinixAnnotleaderChkBox
            // 
            appearance6.FontData.BoldAsString = "False";
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixAnnotleaderChkBox.Appearance = appearance6;
            this.drarinixAnnotleaderChkBox.Location = new System.Drawing.Point(6, 38);
            this.drarinixAnnotleaderChkBox.Name = "drarinixAnnotleaderChkBox";
            this.drarinixAnnotleaderChkBox.Size = new System.Drawing.Size(94, 20);
            this.drarinixAnnotleaderChkBox.TabIndex = 121;
            this.drarinixAnnotleaderChkBox.Text = "with Leader";
            this.drarinixAnnotleaderChkBox.CheckedChanged += new System.EventHandler(this.drarinixAnnotleaderChkBox_CheckedChanged);
            // 
            // fontEditor
            // 
            this.fontEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.fontEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.fontEditor.Location = new System.Drawing.Point(6, 90);
            this.fontEditor.Name = "fontEditor";
            this.fontEditor.NullText = "select Font";
            appearance7.ForeColor = System.Drawing.Color.Silver;
            this.fontEditor.NullTextAppearance = appearance7;
            this.fontEditor.Size = new System.Drawing.Size(131, 21);
            this.fontEditor.TabIndex = 120;
            this.fontEditor.Text = "Arial";
            this.fontEditor.ValueChanged += new System.EventHandler(this.fontEditor_ValueChanged);
            // 
            // textColorPicker
            // 
            this.textColorPicker.Color = System.Drawing.Color.Blue;
            this.textColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.textColorPicker.Location = new System.Drawing.Point(151, 62);
            this.textColorPicker.Name = "textColorPicker";
            this.textColorPicker.Size = new System.Drawing.Size(38, 21);
            this.textColorPicker.TabIndex = 119;
            this.textColorPicker.Text = "Blue";
            this.textColorPicker.ColorChanged += new System.EventHandler(this.textColorPicker_ColorChanged);
            // 
            // drarinixLabel2
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance8.TextHAlignAsString = "Left";
            appearance8.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance8;
            this.drarinixLabel2.Location = new System.Drawing.Point(6, 65);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(30, 15);
            this.drarinixLabel2.TabIndex = 117;
            this.drarinixLabel2.Text = "Size";
            // 
            // annotTextSizeNumSpinCtrl
            // 
            this.annotTextSizeNumSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees;
            this.annotTextSizeNumSpinCtrl.AutoSize = true;
            this.annotTextSizeNumSpinCtrl.BackColor = System.Drawing.Color.Transparent;
            this.annotTextSizeNumSpinCtrl.Font = new System.Drawing.Font("Arial", 8.25F);
            this.annotTextSizeNumSpinCtrl.Increment = 0.1;
            this.annotTextSizeNumSpinCtrl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.annotTextSizeNumSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.FEET;
            this.annotTextSizeNumSpinCtrl.Location = new System.Drawing.Point(36, 62);
            this.annotTextSizeNumSpinCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.annotTextSizeNumSpinCtrl.MaxValue = 2147483647;
            this.annotTextSizeNumSpinCtrl.MinValue = 0;
            this.annotTextSizeNumSpinCtrl.Name = "annotTextSizeNumSpinCtrl";
            this.annotTextSizeNumSpinCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.annotTextSizeNumSpinCtrl.PrecessionValue = 3;
            this.annotTextSizeNumSpinCtrl.Size = new System.Drawing.Size(105, 21);
            this.annotTextSizeNumSpinCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Never;
            this.annotTextSizeNumSpinCtrl.TabIndex = 2;
            this.annotTextSizeNumSpinCtrl.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            this.annotTextSizeNumSpinCtrl.Value = 0;
            // 
            // drarinixAnnotTextBox
            // 
            appearance9.TextHAlignAsString = "Left";
            appearance9.TextVAlignAsString = "Middle";
            this.drarinixAnnotTextBox.Appearance = appearance9;
            this.drarinixAnnotTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixAnnotTextBox.IsNumeric = false;
            this.drarinixAnnotTextBox.Location = new System.Drawing.Point(6, 14);
            this.drarinixAnnotTextBox.Name = "drarinixAnnotTextBox";
            this.drarinixAnnotTextBox.NullText = "Enter Text Here";
            appearance10.ForeColor = System.Drawing.Color.Silver;
            this.drarinixAnnotTextBox.NullTextAppearance = appearance10;
            this.drarinixAnnotTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.drarinixAnnotTextBox.Size = new System.Drawing.Size(183, 21);
            this.drarinixAnnotTextBox.TabIndex = 0;
            this.drarinixAnnotTextBox.AfterEnterEditMode += new System.EventHandler(this.drarinixAnnotTextBox_AfterEnterEditMode);
            this.drarinixAnnotTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarinixAnnotTextBox_KeyDown);
            // 
            // drarinixAnnotCloseButton
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance11.Image = resources.GetObject("appearance14.Image");
            this.drarinixAnnotCloseButton.Appearance = appearance11;
            this.drarinixAnnotCloseButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007SquareButton;
            this.drarinixAnnotCloseButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixAnnotCloseButton.HotTrackAppearance = appearance12;
            this.drarinixAnnotCloseButton.Location = new System.Drawing.Point(114, 162);
            this.drarinixAnnotCloseButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixAnnotCloseButton.Name = "drarinixAnnotCloseButton";
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixAnnotCloseButton.PressedAppearance = appearance13;
            this.drarinixAnnotCloseButton.ShowFocusRect = false;
            this.drarinixAnnotCloseButton.ShowOutline = false;
            this.drarinixAnnotCloseButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixAnnotCloseButton.TabIndex = 16;
            this.drarinixAnnotCloseButton.Text = "&Cancel";
            this.drarinixAnnotCloseButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixAnnotCloseButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixAnnotCloseButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // drarinixAnnotOkButton
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance14.Image = resources.GetObject("appearance17.Image");
            this.drarinixAnnotOkButton.Appearance = appearance14;
            this.drarinixAnnotOkButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007SquareButton;
            this.drarinixAnnotOkButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixAnnotOkButton.HotTrackAppearance = appearance15;
            this.drarinixAnnotOkButton.Location = new System.Drawing.Point(4, 162);
            this.drarinixAnnotOkButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixAnnotOkButton.Name = "drarinixAnnotOkButton";
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixAnnotOkButton.PressedAppearance = appearance16;
            this.drarinixAnnotOkButton.ShowFocusRect = false;
            this.drarinixAnnotOkButton.ShowOutline = false;
            this.drarinixAnnotOkButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixAnnotOkButton.TabIndex = 15;
            this.drarinixAnnotOkButton.Text = "&OK";
            this.drarinixAnnotOkButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixAnnotOkButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixAnnotOkButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // DRARINIXAnnotHeaderLabel
            // 
            appearance17.BackColor = System.Drawing.Color.LightGray;
            appearance17.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance17.TextHAlignAsString = "Left";
            appearance17.TextVAlignAsString = "Middle";
            this.DRARINIXAnnotHeaderLabel.Appearance = appearance17;
            this.DRARINIXAnnotHeaderLabel.Controls.Add(this.closeButton);
            this.DRARINIXAnnotHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DRARINIXAnnotHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.DRARINIXAnnotHeaderLabel.Location = new System.Drawing.Point(1, 0);
            this.DRARINIXAnnotHeaderLabel.Name = "DRARINIXAnnotHeaderLabel";
            this.DRARINIXAnnotHeaderLabel.Size = new System.Drawing.Size(200, 19);
            this.DRARINIXAnnotHeaderLabel.TabIndex = 13;
            this.DRARINIXAnnotHeaderLabel.Text = "Create Annotation";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.Image = resources.GetObject("appearance21.Image");
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.closeButton.Appearance = appearance18;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance19;
            this.closeButton.Location = new System.Drawing.Point(184, 1);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(19, 19);
            this.closeButton.TabIndex = 64;
            this.closeButton.TabStop = false;
            this.closeButton.UseAppStyling = false;
            this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.closeButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // viewNormalCheckBox
            // 
            appearance20.FontData.BoldAsString = "False";
            appearance20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.viewNormalCheckBox.Appearance = appearance20;
            this.viewNormalCheckBox.Location = new System.Drawing.Point(93, 38);
            this.viewNormalCheckBox.Name = "viewNormalCheckBox";
            this.viewNormalCheckBox.Size = new System.Drawing.Size(94, 20);
            this.viewNormalCheckBox.TabIndex = 124;
            this.viewNormalCheckBox.Text = "Flat to Screen";
            this.viewNormalCheckBox.CheckedChanged += new System.EventHandler(this.viewNormalCheckBox_CheckedChanged);
            // 
            // drarinixAnnotLocationCtrl
            // 
            this.drarinixAnnotLocationCtrl.AutoSize = true;
            this.drarinixAnnotLocationCtrl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixAnnotLocationCtrl.Location = new System.Drawing.Point(4, 0);
            this.drarinixAnnotLocationCtrl.Name = "drarinixAnnotLocationCtrl";
            this.drarinixAnnotLocationCtrl.NextFocusControl = this.drarinixAnnotTextBox;
            this.drarinixAnnotLocationCtrl.Size = new System.Drawing.Size(195, 42);
            this.drarinixAnnotLocationCtrl.TabIndex = 18;
            this.drarinixAnnotLocationCtrl.InfoValueChangedEvent += new System.EventHandler(this.drarinixAnnotLocationCtrl_InfoValueChangedEvent);
            this.drarinixAnnotLocationCtrl.LocationCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.LocationCtrlDataCleared(this.drarinixAnnotLocationCtrl_LocationCtrlOnDataClearEvent);
            this.drarinixAnnotLocationCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.FocusInfoEventHandler(this.drarinixAnnotLocationCtrl_FocusInfoEvent);
            // 
            // DRARINIXAnnotations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXAnnotations";
            this.Size = new System.Drawing.Size(204, 211);
            this.myDialog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            this.drarinixGroupBox2.ResumeLayout(false);
            this.drarinixGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixAnnotTextBox)).EndInit();
            this.DRARINIXAnnotHeaderLabel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Tells the host that this feature can draw in the core-profile display mode as well.
        /// </summary>
        public bool IsSupportedInCoreProfileMode()
        {
            return true;
        }

        #region Core Profile Redraw Methods

        /// <summary>
        /// Core-profile counterpart of ReDraw. The drawing is wrapped in the display control's
        /// immediate-mode setup and in GL settings on and off, and no display list is used.
        /// </summary>
        public void Redraw_CoreProfile()
        {
            CoreProfileGLControl cpDispControl = (this.CADDocument.DisplayControl as CoreProfileGLControl);

            cpDispControl.BeginDrawSetUpImmediateMode();
            GlUtility.GlSettingsON();
            ReDrawCoreProfile();
            GlUtility.GLSettingsOFF();
            cpDispControl.EndDrawSetUpImmediateMode();
        }

        /// <summary>
        /// This method is called to redraw the graphical entities of this feature on the display.
        /// </summary>
        private void ReDrawCoreProfile()
        {
            // Same guards as ReDraw: there must be an anchor, and a leader end when the leader is
            // on.
            if (m_dLeaderStartPoint == null)
            {
                return;
            }
            if (m_bIsLeader && m_dLeaderEndPoint == null)
            {
                return;
            }

            double dTextSize = DRARINIX.DisplayUtility.GlUtility.GL3DTextWidth;
            double factor = CADDocument.GetDisplayConverFactor();
            GlUtility.SetGlTextSize(Convert.ToDouble(annotTextSizeNumSpinCtrl.Value) / factor);

            double[] glTransformation = new double[16];
            double[] ScreenX = new double[3];
            double[] ScreenY = new double[3];
            double[] ScreenZ = new double[3];
            // The view axes come from the display control rather than from GlUtility, because the
            // core profile keeps its own matrices.
            CADDocument.DisplayControl.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
            double[] dReverseX = new double[3];
            dReverseX[0] = ScreenX[0] * -1.0;
            dReverseX[1] = ScreenX[1] * -1.0;
            dReverseX[2] = ScreenX[2] * -1.0;
            double[] dReverseY = new double[3];
            dReverseY[0] = ScreenY[0] * -1.0;
            dReverseY[1] = ScreenY[1] * -1.0;
            dReverseY[2] = ScreenY[2] * -1.0;

            SetPickedTextColor();
            SetFontHandler();

            if (m_sNoteString != null && m_sNoteString.Length > 0)
            {
                m_fontHandler.Create3DFontListBase(m_sNoteString);
            }

            if (m_bIsLeader)
            {
                if (m_dLeaderEndPoint != null && m_dLeaderStartPoint != null)
                {
                    ReDrawWithLeaderCoreProfile(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseX, dReverseY);
                }
            }
            else if (m_sNoteString != null && m_sNoteString.Length > 0 && m_dLeaderStartPoint != null)
            {
                ReDrawOnNoLeaderCoreProfile(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseY);
            }

            // Set back the text size attribute
            GlUtility.SetGlTextSize(dTextSize);

            ScreenX = null;
            ScreenY = null;
            ScreenZ = null;
            dReverseX = null;
            dReverseY = null;
            glTransformation = null;
            dReverseY = null;
        }

        /// <summary>
        /// Core-profile drawing after the leader end is fixed. The arrow points go through
        /// CoreProfileUtility with the combined model-view-projection matrix and the control's
        /// viewport.
        /// </summary>
        private void ReDrawOnSecondPickCoreProfile(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY, bool bPosTxtToLeft)
        {
            // Calculate boundaries in the ortho projection 
            // Estimated center of view = last pin
            ScreenTransforms screenTransforms = new ScreenTransforms(ScreenX, ScreenY, ScreenZ);

            CoreProfileGLControl coreProfileDisplayControl = (this.CADDocument.DisplayControl as CoreProfileGLControl);
            // The matrix, the viewport from the control's width and height, and the shader list
            // are bundled for GetArrowPoints.
            CoreProfileUtility.ShaderInputs shaderInputs = new CoreProfileUtility.ShaderInputs()
            {
                mvpMat = coreProfileDisplayControl.ModelViewMatrix * coreProfileDisplayControl.ProjectionMatrix,
                viewport = new OpenTK.Vector4(0, 0, coreProfileDisplayControl.Width, coreProfileDisplayControl.Height),
                shaderList = coreProfileDisplayControl.ShaderList
            };

            EsVector arrowDirection = new EsVector(m_dLeaderStartPoint, m_dLeaderEndPoint);
            DrawAnnotationLeader(m_dLeaderStartPoint, m_dLeaderEndPoint, m_fPickedTextColor);

            //Draw Leader and arrow
            double[] dArowDirection = new double[3];
            double[] dTemp = new double[3];

            Vector.FindUnitVector(m_dLeaderStartPoint, m_dLeaderEndPoint, dTemp);
            Vector.Normalize(ref dTemp);
            dArowDirection = Vector.Cross(ScreenZ, dTemp);
            // Passed as the arrow-head length to CoreProfileUtility.GetArrowPoints. The arrow is
            // based at the leader end in this version, not at the anchor.
            int arrowHeadLengh = 6;
            CoreProfileUtility.GetArrowPoints(shaderInputs,
                                    m_dLeaderEndPoint,
                                     dArowDirection,
                                     dTemp,
                                     m_dArowTopPoint,
                                     m_dArowBotmPoint,
                                     m_dArowShrpPoint,
                                     arrowHeadLengh);
            dArowDirection = null;
            dTemp = null;

            //Draw Annotation Text
            if (m_sNoteString != null && m_sNoteString.Length > 0)
            {
                double[] dTextPosition = new double[3];
                Vector.FindEndPoint(m_dLeaderEndPoint, (DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2.0), dReverseY, dTextPosition);
                if (bPosTxtToLeft)
                {
                    double dlge = 0.0;
                    if (m_fontHandler != null)
                    {
                        dlge = m_fontHandler.GlStringLength(m_sNoteString);
                    }
                    else
                    {
                        dlge = GlUtility.GlStringLength(m_sNoteString);
                    }
                    Vector.FindEndPoint(dTextPosition, dlge, dReverseX, dTextPosition);
                }

                SetTransformation(dTextPosition, ScreenX, ScreenY, ScreenZ, ref glTransformation);
                m_fontHandler.SetDisplayText(m_sNoteString);

                DrawAnnotationText(dTextPosition, glTransformation, ScreenX, m_fontHandler);

                dTextPosition = null;
            }
        }

        /// <summary>
        /// Core-profile preview while the leader end follows the mouse: the leader line and text
        /// are drawn but no arrow points are computed.
        /// </summary>
        private void ReDrawOnFirstPickCoreProfile(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY, bool bPosTxtToLeft)
        {
            EsVector arrowDirection = new EsVector(m_dLeaderStartPoint, m_dLeaderEndPoint);
            //Draw Leader
            DrawAnnotationLeader(m_dLeaderStartPoint, m_dLeaderEndPoint, m_fPickedTextColor);

            // Annotation Text
            if (m_sNoteString != null && m_sNoteString.Length > 0)
            {
                double[] dTextPosition = new double[3];
                Vector.FindEndPoint(m_dLeaderEndPoint, (DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2.0), dReverseY, dTextPosition);
                if (bPosTxtToLeft)
                {
                    double dlge = 0.0;
                    if (m_fontHandler != null)
                    {
                        dlge = m_fontHandler.GlStringLength(m_sNoteString);
                    }
                    else
                    {
                        dlge = GlUtility.GlStringLength(m_sNoteString);
                    }
                    Vector.FindEndPoint(dTextPosition, dlge, dReverseX, dTextPosition);
                }

                SetTransformation(dTextPosition, ScreenX, ScreenY, ScreenZ, ref glTransformation);
                m_fontHandler.SetDisplayText(m_sNoteString);

                DrawAnnotationText(dTextPosition, glTransformation, ScreenX, m_fontHandler);

                dTextPosition = null;
            }
        }

        /// <summary>
        /// Core-profile drawing without a leader. The text hangs half a text height below the
        /// anchor and is drawn directly, with no display list.
        /// </summary>
        private void ReDrawOnNoLeaderCoreProfile(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseY)
        {
            // Annotation Text
            double[] dTextPosition = new double[3];
            Vector.FindEndPoint(m_dLeaderStartPoint, (DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2.0),
                                dReverseY, dTextPosition);

            SetTransformation(dTextPosition, ScreenX, ScreenY, ScreenZ, ref glTransformation);
            m_fontHandler.SetDisplayText(m_sNoteString);
            DrawAnnotationText(dTextPosition, glTransformation, ScreenX, m_fontHandler);

            dTextPosition = null;
        }

        /// <summary>
        /// Projects both leader points to screen coordinates with the control's own matrices and
        /// the GL viewport to decide the text side, then draws the first-pick or second-pick
        /// preview.
        /// </summary>
        private void ReDrawWithLeaderCoreProfile(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY)
        {
            CoreProfileGLControl coreProfileDisplayControl = (this.CADDocument.DisplayControl as CoreProfileGLControl);

            OpenTK.Matrix4 mvMat = coreProfileDisplayControl.ModelViewMatrix;
            OpenTK.Matrix4 projMat = coreProfileDisplayControl.ProjectionMatrix;

            float[] glViewport = new float[4];
            OpenTK.Graphics.OpenGL.GL.GetFloat(OpenTK.Graphics.OpenGL.GetPName.Viewport, glViewport); // gets the current viewport floats in this order x, y, width, height
            OpenTK.Vector4 viewport = new OpenTK.Vector4(glViewport[0], glViewport[1], glViewport[2], glViewport[3]); // compiles desired vector 

            OpenTK.Vector3 arrowBaseCenterOrig = new OpenTK.Vector3((float)m_dLeaderStartPoint[0], (float)m_dLeaderStartPoint[1], (float)m_dLeaderStartPoint[2]);
            OpenTK.Vector3 arrowBaseCenterUpdt = new OpenTK.Vector3((float)m_dLeaderEndPoint[0], (float)m_dLeaderEndPoint[1], (float)m_dLeaderEndPoint[2]);

            // Only the x of each projected point is compared. An anchor to the right of the end
            // puts the text to the left of the end.
            OpenTK.Vector3 startPoint = CoreProfileUtility.ConvertGlPntToScreenPnt(mvMat, projMat, viewport, new OpenTK.Vector3(arrowBaseCenterOrig));
            OpenTK.Vector3 endPoint = CoreProfileUtility.ConvertGlPntToScreenPnt(mvMat, projMat, viewport, new OpenTK.Vector3(arrowBaseCenterUpdt));

            bool bPosTxtToLeft = false;
            if (startPoint[0] > endPoint[0])
            {
                bPosTxtToLeft = true;
            }

            if (PickCountLeader == 2)
            {
                ReDrawOnSecondPickCoreProfile(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseX, dReverseY, bPosTxtToLeft);
            }
            else
            {
                ReDrawOnFirstPickCoreProfile(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseX, dReverseY, bPosTxtToLeft);
            }
        }

        /// <summary>
        /// Core-profile version of the mouse tracking. It builds the ray from the control's
        /// matrices and viewport, does not flip the mouse y, and deletes no display list.
        /// </summary>
        private bool PickMouseMoveCoreProfileMode(PickEventArgs e)
        {
            if (PickCountLeader != 1)
            {
                return false;
            }

            if (m_dLeaderEndPoint == null)
            {
                m_dLeaderEndPoint = new double[3];
            }

            m_dLeaderEndPoint[0] = e.Mouse3DPoint[0];
            m_dLeaderEndPoint[1] = e.Mouse3DPoint[1];
            m_dLeaderEndPoint[2] = e.Mouse3DPoint[2];


            PickingRay mouseCursorLine;
            // As in immediate mode, the ray uses the event's 2D point.
            Point mouse2DPoint = new Point((int)e.Mouse2DPoint[0], (int)e.Mouse2DPoint[1]);
            CoreProfileGLControl coreProfileDisplayControl = (this.CADDocument.DisplayControl as CoreProfileGLControl);

            OpenTK.Matrix4 mvMat = coreProfileDisplayControl.ModelViewMatrix;
            OpenTK.Matrix4 projMat = coreProfileDisplayControl.ProjectionMatrix;

            float[] glViewport = new float[4];
            OpenTK.Graphics.OpenGL.GL.GetFloat(OpenTK.Graphics.OpenGL.GetPName.Viewport, glViewport); // gets the current viewport floats in this order x, y, width, height
            OpenTK.Vector4 viewport = new OpenTK.Vector4(glViewport[0], glViewport[1], glViewport[2], glViewport[3]); // compiles desired vector 

            // The current viewport centre is passed to GetPickingRay, as in immediate mode.
            double[] estimatedCenterofView = new double[3]
                {
                    CADDocument.DisplayControl.CurrentViewPortData.centX, CADDocument.DisplayControl.CurrentViewPortData.centY,
                        CADDocument.DisplayControl.CurrentViewPortData.centZ
                };

            CoreProfileUtility.GetPickingRay(mvMat, projMat, viewport, mouse2DPoint,
                out mouseCursorLine, estimatedCenterofView);

            double[] dTempCurrentXd, dTempCurrentYd, dTempCurrentZd;
            dTempCurrentXd = new double[3];
            dTempCurrentYd = new double[3];
            dTempCurrentZd = new double[3];
            CADDocument.DisplayControl.GetCurrentTransformation(ref dTempCurrentXd, ref dTempCurrentYd, ref dTempCurrentZd);
            dTempCurrentXd = Vector.Cross(dTempCurrentZd, dTempCurrentYd);

            double[] dMouseOnScreenPoint = new double[3] { mouseCursorLine.ptX, mouseCursorLine.ptY, mouseCursorLine.ptZ };
            double[] dMouseOnScreenDirec = new double[3] { mouseCursorLine.dirX, mouseCursorLine.dirY, mouseCursorLine.dirZ };
            double dEstimatedDepth = MathUtility.GetMinDistBetweenPointAndPlane(dMouseOnScreenPoint, m_dLeaderStartPoint, dTempCurrentZd, true);
            if (dEstimatedDepth > 0.0)
            {
                Vector.FindEndPoint(dMouseOnScreenPoint, dEstimatedDepth, dMouseOnScreenDirec, m_dLeaderEndPoint);
            }
            dTempCurrentXd = null;
            dTempCurrentYd = null;
            dTempCurrentZd = null;

            // Returns true whenever it ran (count 1), even if the plane distance left the mouse's
            // 3D point unchanged.
            return true;
        }

        /// <summary>
        /// Core-profile version of the leader pick. The end is projected onto the plane through the
        /// anchor that faces the view, and PickCountLeader becomes 2.
        /// </summary>
        private void PickEntityForLeaderCoreProfileMode(PickEventArgs e)
        {
            //Find Transfor
            double[] CurrentX, CurrentY, CurrentZ;
            CurrentX = new double[3];
            CurrentY = new double[3];
            CurrentZ = new double[3];
            this.CADDocument.DisplayControl.GetCurrentTransformation(ref CurrentX, ref CurrentY, ref CurrentZ);
            CurrentX = Vector.Cross(CurrentZ, CurrentY);
            // As in immediate mode, the mouse's 3D point is used only when no end exists yet.
            if (m_dLeaderEndPoint == null)
            {
                m_dLeaderEndPoint = new double[3];
                m_dLeaderEndPoint[0] = e.Mouse3DPoint[0];
                m_dLeaderEndPoint[1] = e.Mouse3DPoint[1];
                m_dLeaderEndPoint[2] = e.Mouse3DPoint[2];
            }

            PickingRay mouseCursorLine;
            // Here the ray uses the event's 2D mouse point, as in the immediate-mode pick.
            Point mouse2DPoint = new Point((int)e.Mouse2DPoint[0], (int)e.Mouse2DPoint[1]);
            CoreProfileGLControl coreProfileDisplayControl = (this.CADDocument.DisplayControl as CoreProfileGLControl);

            OpenTK.Matrix4 mvMat = coreProfileDisplayControl.ModelViewMatrix;
            OpenTK.Matrix4 projMat = coreProfileDisplayControl.ProjectionMatrix;

            float[] glViewport = new float[4];
            OpenTK.Graphics.OpenGL.GL.GetFloat(OpenTK.Graphics.OpenGL.GetPName.Viewport, glViewport); // gets the current viewport floats in this order x, y, width, height
            OpenTK.Vector4 viewport = new OpenTK.Vector4(glViewport[0], glViewport[1], glViewport[2], glViewport[3]); // compiles desired vector 

            double[] estimatedCenterofView = new double[3]
                {
                    CADDocument.DisplayControl.CurrentViewPortData.centX, CADDocument.DisplayControl.CurrentViewPortData.centY,
                        CADDocument.DisplayControl.CurrentViewPortData.centZ
                };

            CoreProfileUtility.GetPickingRay(mvMat, projMat, viewport, mouse2DPoint,
                out mouseCursorLine, estimatedCenterofView);

            double[] dMouseOnScreenPoint = new double[3] { mouseCursorLine.ptX, mouseCursorLine.ptY, mouseCursorLine.ptZ };
            double[] dMouseOnScreenDirec = new double[3] { mouseCursorLine.dirX, mouseCursorLine.dirY, mouseCursorLine.dirZ };
            double dEstimatedDepth = MathUtility.GetMinDistBetweenPointAndPlane(dMouseOnScreenPoint, m_dLeaderStartPoint, CurrentZ, true);
            if (dEstimatedDepth > 0.0)
            {
                Vector.FindEndPoint(dMouseOnScreenPoint, dEstimatedDepth, dMouseOnScreenDirec, m_dLeaderEndPoint);
            }

            // Fixing the end here re-checks the OK button, just as the immediate-mode path does.
            PickCountLeader = 2;

            SetEnableOkButton();
            CurrentX = null;
            CurrentY = null;
            CurrentZ = null;
        }

        /// <summary>
        /// Display the Current Annotaion Text
        /// </summary>
        /// <param name="Location">Text Location in Model Space</param>
        /// <param name="glTransformation">Current World Space Transformations </param>
        /// <param name="TextDirection"> Screen Direction glTransformation unit Vectors</param>
        /// <param name="DisplayFont">EsFont Handler for Glyphs/Text Display</param>
        private void DrawAnnotationText(double[] Location,
                                        double[] glTransformation,
                                        double[] TextDirection,
                                        IEsFont DisplayFont)
        {
            // Forwards to GlUtility.Draw3DAnnotationNotes with the position, transformation, text
            // direction and font handler unchanged.
            DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(Location,
                                                               glTransformation,
                                                               TextDirection, DisplayFont);
        }

        /// <summary>
        /// Forwards to GlUtility.DrawAnnotationLeader. Both callers pass m_fPickedTextColor as the
        /// third argument.
        /// </summary>
        private void DrawAnnotationLeader(double[] dLeaderStartPoint,
                                          double[] dLeaderEndPoint,
                                          float[] fLeaderEndPoint)
        {
            DRARINIX.DisplayUtility.GlUtility.DrawAnnotationLeader(dLeaderStartPoint, dLeaderEndPoint, fLeaderEndPoint);
        }

        #endregion

        #region Other Private methods
        /// <summary>
        /// Creates Font Handler
        /// </summary>
        private void SetFontHandler()
        {
            // Creates the handler only when none exists. A handler built by
            // UpdateAnnotationTextFont with the chosen font is kept as it is.
            if (m_fontHandler == null)
            {
                FileItemNode fileItemNode = (this.CADDocument.GetTree().Nodes[0]) as FileItemNode;
                double conversionfactor = this.CADDocument.GetDisplayConverFactor();

                double textSize = Convert.ToDouble(annotTextSizeNumSpinCtrl.Value) * UnitConvert.GetUnitConversionFactor(fileItemNode.GetFileUnit()) / this.CADDocument.GetDisplayConverFactor();

                String fontName = "Arial";
                bool isFixedRatio = true;

                // This fallback handler always uses Arial with the Underline style and the size
                // formula from UpdateAnnotationTextFont. A later font, size or style change
                // replaces it.
                m_fontHandler = new DRARINIXFontHandler(fontName, textSize, FontStyle.Underline, false, isFixedRatio);
                m_fontHandler.SetUnitConversionFactor(UnitConvert.GetUnitConversionFactor(fileItemNode.GetFileUnit()));

                // m_DocumentDispCtrl must already be set by Initialize, because this line reads
                // its DC without a null check.
                m_fontHandler.SetCurrentDC(m_DocumentDispCtrl.DOCUMENTCURRENTDC, false);
                m_fontHandler.SetDisplayColor(m_fPickedTextColor);
            }
        }

        /// <summary>
        /// Uses the text color picker's color for displaying the annotation text.
        /// </summary>
        private void SetPickedTextColor()
        {
            // Seeds the colour from the picker only when no colour exists. After End sets it to
            // null, it is rebuilt from whatever colour the picker shows at that moment.
            if (m_fPickedTextColor == null)
            {
                m_fPickedTextColor = new float[4];
                m_fPickedTextColor[0] = (float)(textColorPicker.Color.R / 255.0);
                m_fPickedTextColor[1] = (float)(textColorPicker.Color.G / 255.0);
                m_fPickedTextColor[2] = (float)(textColorPicker.Color.B / 255.0);
                m_fPickedTextColor[3] = 1.0f;
            }
        }

        #endregion

        #region IFeatureUI
        /// <summary>
        /// These explicit IFeatureUI members only forward to the CADFeatureBase implementations, so
        /// behaviour is changed in the base class.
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
        IDocument IFeatureUI.Document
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
        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }
        string IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }
        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }
        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }
        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
        #endregion
    }
    #endregion
}
