/*
 * Runs an interactive tool that places a text note, with or without a leader, on a CAD model and
 * previews it in the OpenGL view. Initialize hooks the hosted WPF panel's controls and sizes the
 * default text from the model's bounding box. Clicks and mouse moves then advance PickCountLeader
 * together with the start and end point arrays. Each change drops the feature node's display list
 * and refreshes, so ReDraw or Redraw_CoreProfile rebuilds the preview from these shared fields and
 * a lazily built font handler. OK passes everything to AnnotationPMINode.Create, and End clears
 * the pick state.
 */
namespace DRARINIX.TalviNix
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DRARINIX.EnSuiteUIUtility;
	using Infragistics.Win.UltraWinTree;
	using System.Windows.Media;
	using DRARINIX.MelveTor;

	public partial class WPFCreateAnnotation : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
	{
		/// <summary>
		/// Pick progress. It is 0 before an anchor exists, 1 once the anchor (m_dLeaderStartPoint)
		/// is set and the leader end follows the mouse, and 2 once the leader end is fixed.
		/// SetEnableOkButton, the mouse-move handlers and the redraw paths all branch on it. End
		/// and the location clear event put it back to 0.
		/// </summary>
		private int PickCountLeader = 0;
		/// <summary>
		/// Leader end in model coordinates; in leader mode the text is drawn and created here. It
		/// stays null until the first mouse move or leader pick after the anchor.
		/// </summary>
		private double[] m_dLeaderEndPoint;
		/// <summary>
		/// Anchor in model coordinates: where the leader starts, or where the text sits when there
		/// is no leader.
		/// </summary>
		private double[] m_dLeaderStartPoint;

		/// <summary>
		/// Arrowhead corner points, filled by the GetArrowPoints calls in the fixed-leader redraws.
		/// Initialize reallocates them because End nulls them.
		/// </summary>
		private double[] m_dArowTopPoint = new double[3];
		private double[] m_dArowBotmPoint = new double[3];
		private double[] m_dArowShrpPoint = new double[3];
		/// <summary>
		/// Mirrors the with-leader check box. It decides which redraw path runs, which point the
		/// text is anchored to, and how many picks SetEnableOkButton requires.
		/// </summary>
		private bool m_bIsLeader = false;
		/// <summary>
		/// The OK handler clears this so that End leaves the font handler's display running instead
		/// of calling EndFontDisplay.
		/// </summary>
		private bool m_bClearFontHandle = true;

		/// <summary>
		/// Text box contents with CR-LF pairs removed. Null or empty means there is nothing to draw
		/// and OK stays disabled.
		/// </summary>
		string m_sNoteString = null;
		/// <summary>
		/// Mirrors the flat-to-screen check box and is passed to AnnotationPMINode.Create.
		/// </summary>
		private bool m_bIsViewNormal = false;

		/// <summary>
		/// RGBA text colour with components in 0..1; alpha is always written as 1. Null means it is
		/// rebuilt from the colour button's background on next use.
		/// </summary>
		float[] m_fPickedTextColor = null;

		/// <summary>
		/// Built lazily by SetFontHandler or rebuilt by UpdateAnnotationTextFont. The redraws build
		/// its glyph lists and draw the text through it.
		/// </summary>
		DRARINIX.MelveTor.DRARINIXFontHandler m_fontHandler = null;
		/// <summary>
		/// The document's display control, captured at the end of Initialize.
		/// UpdateAnnotationTextFont does nothing while it is null, and both font-handler builders
		/// take its device context.
		/// </summary>
		private DRARINIX.DisplayComponent.OpenGlDisplayControl m_DocumentDispCtrl = null;

		/// <summary>
		/// Unit the spin and location controls are set to. UpdateFontValue compares it with the
		/// document's display unit to detect a change.
		/// </summary>
		private DRARINIX.EnSuiteUIUtility.CCEUNITS m_CurLinearUnits = DRARINIX.EnSuiteUIUtility.CCEUNITS.Millimeter;
		private Boolean m_bDisplayUnitIsChanged = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Integration.ElementHost elementHost1;
		/// <summary>
		/// Hosted WPF panel. InitializeControlMembers copies its child controls into the fields
		/// below and hooks their events.
		/// </summary>
		private DRARINIX.TalviNix.WPFUserControls.WPFCreateAnnotationUC CAWpfCtrl;
		private DRARINIX.LorlaLio.WPFButton OKBtn;
		private DRARINIX.LorlaLio.WPFButton CancelBtn;
		private DRARINIX.LorlaLio.WPFCheckBox withLeaderChckBox;
		private DRARINIX.LorlaLio.WPFCheckBox flatToScreenCheckBox;
		private DRARINIX.TalviNix.CCECADControls.DRARINIXLocationControl AnntLoctationCtrl;
		private DRARINIX.LorlaLio.WPFEditBox AnnotationTextBox;
		private DRARINIX.LorlaLio.WPFToggleButton IsBoldBBtn;
		private DRARINIX.LorlaLio.WPFToggleButton IsItalicBtn;
		private DRARINIX.LorlaLio.DRARINIXNumericSpinCntrlWpf numericSpinCtrl;
		private DRARINIX.LorlaLio.WPFComboBox FontTypeComboBox;
		private DRARINIX.LorlaLio.WPFButton ColorButton;
		private DRARINIX.LorlaLio.WPFButton dropdownBtn;

		public WPFCreateAnnotation()
		{
			InitializeComponent();

			// The base dialog's help, OK and Cancel buttons are hidden because the WPF panel
			// supplies its own OK and Cancel.
			helpButton.Visible = false;
			Ok.Visible = false;
			Cancel.Visible = false;

			// The anchor starts at the origin, so a redraw before any pick passes the null check;
			// End later nulls it.
			m_dLeaderStartPoint = new double[3];
			m_dLeaderStartPoint[0] = 0;
			m_dLeaderStartPoint[1] = 0;
			m_dLeaderStartPoint[2] = 0;
		}

		public string GetFeatureName()
		{
			return "WPFCreate Annotation";
		}

		public bool HasUI()
		{
			return true;
		}

		public bool IsFeatureUIDocked()
		{
			return false;
		}

		public int GetFeatureUIHeight()
		{
			return 231;
		}

		public bool IsSupportedInCoreProfileMode()
		{
			return true;
		}

		public void Initialize()
		{
			CreateFeatureDisplayNode();
			InitializeControlMembers();

			// End nulls these arrays, so every new run of the tool needs fresh ones.
			m_dArowTopPoint = new double[3];
			m_dArowBotmPoint = new double[3];
			m_dArowShrpPoint = new double[3];

			Box3D boundingBox = new Box3D();
			DRARINIX.MelveTor.ITreeNodeInterface tMainNode = CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.ITreeNodeInterface;
			// Default text height is the bounding-box diagonal times the display conversion
			// factor, divided by 75. For a box from (0,0,0) to (30,40,0) and a factor of 1, the
			// diagonal is 50 and the height about 0.667. An empty box keeps the diagonal at 1, and
			// without a main tree node the height stays 1.0 unscaled.
			double dSizeOfText = 1.0;
			if (tMainNode != null)
			{
				boundingBox = tMainNode.GetNodeBoundingBox();
				if (!boundingBox.IsEmpty)
				{
					dSizeOfText = DRARINIX.MathUtil.Vector.Distance(new double[] { boundingBox.xmax, boundingBox.ymax, boundingBox.zmax },
								 new double[] { boundingBox.xmin, boundingBox.ymin, boundingBox.zmin });
				}
				dSizeOfText = dSizeOfText * CADDocument.GetDisplayConverFactor() / 75.0;
			}

			CADDocument.DisplayControl.PICK_TYPE = DRARINIX.DisplayUtility.GlUtility.PICK_POSITION.P_FIRST;

			// The document's display unit is cast to CCEUNITS and pushed into the spin and
			// location controls, so their values and step follow it.
			Enum documentDisplayUnit = CADDocument.GetDocumentDisplayUnit();
			m_CurLinearUnits = (DRARINIX.EnSuiteUIUtility.CCEUNITS)documentDisplayUnit;
			SetDisplayUnits(m_CurLinearUnits);

			// This runs only when no colour is stored. The swatch's background must be a
			// SolidColorBrush for this cast. Its RGB is kept and alpha is forced to 1, and an
			// empty colour gives opaque black instead.
			if(m_fPickedTextColor == null)
			{
				System.Windows.Media.Color Col = ((SolidColorBrush)ColorButton.Background).Color;
				System.Drawing.Color pickedColor = System.Drawing.Color.FromArgb(Col.A, Col.R, Col.G, Col.B);
				double[] rgb = GetRGBA(pickedColor);
				if(rgb != null)
				{
					m_fPickedTextColor = new float[4];
					m_fPickedTextColor[0] = (float)rgb[0];
					m_fPickedTextColor[1] = (float)rgb[1];
					m_fPickedTextColor[2] = (float)rgb[2];
					m_fPickedTextColor[3] = 1.0f;
				}
				else
				{
					m_fPickedTextColor = new float[]{0.0f, 0.0f, 0.0f, 1.0f};
				}
			}

			// Setting the value raises ValueChanged, but UpdateAnnotationTextFont returns early
			// while m_DocumentDispCtrl is still null.
			numericSpinCtrl.Value = dSizeOfText;
			// FocusInfoEvent restores this same value 7 when the location field regains focus.
			// There it is paired with the POINT, EDGE and FACE location-control filters.
			int iPickFilter = 7;
			SetPickFilter(iPickFilter);

			// Leader mode is the default. If the box was unchecked, its Checked handler runs here
			// and sets m_bIsLeader.
			withLeaderChckBox.IsChecked = true;
			// The cast assumes the document derives from CADDocumentBase. This assignment is what
			// lets UpdateAnnotationTextFont rebuild the font.
			m_DocumentDispCtrl = (Document as DRARINIX.CADDocuments.CADDocumentBase).DisplayControl;
		}

		/// <summary>
		/// Sets both controls to the given unit and picks a matching spin step: 0.1 for cm, 0.05
		/// for inch, 0.001 for m and 1 for mm. Any other unit leaves both controls' unit and step
		/// unchanged. The range 0 to int.MaxValue is set in every case.
		/// </summary>
		private void SetDisplayUnits(DRARINIX.EnSuiteUIUtility.CCEUNITS DisplayUnits)
		{
			switch (DisplayUnits)
			{
				case DRARINIX.EnSuiteUIUtility.CCEUNITS.Centimeter:
					AnntLoctationCtrl.LinearUnits = DRARINIX.EnSuiteUIUtility.CCEUNITS.Centimeter;
					numericSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Centimeter;
					numericSpinCtrl.Increment = 0.1;
					break;

				case DRARINIX.EnSuiteUIUtility.CCEUNITS.Inch:
					AnntLoctationCtrl.LinearUnits = DRARINIX.EnSuiteUIUtility.CCEUNITS.Inch;
					numericSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Inch;
					numericSpinCtrl.Increment = 0.05;
					break;

				case DRARINIX.EnSuiteUIUtility.CCEUNITS.Meter:
					AnntLoctationCtrl.LinearUnits = DRARINIX.EnSuiteUIUtility.CCEUNITS.Meter;
					numericSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Meter;
					numericSpinCtrl.Increment = 0.001;
					break;

				case DRARINIX.EnSuiteUIUtility.CCEUNITS.Millimeter:
					AnntLoctationCtrl.LinearUnits = DRARINIX.EnSuiteUIUtility.CCEUNITS.Millimeter;
					numericSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeter;
					numericSpinCtrl.Increment = 1;
					break;
			}
			numericSpinCtrl.MaxValue = 2147483647;
			numericSpinCtrl.MinValue = 0;
		}

		/// <summary>
		/// Re-syncs the controls when the document's display unit differs from m_CurLinearUnits.
		/// ValueChanged is detached around SetDisplayUnits, so a unit switch does not rebuild the
		/// font handler, and then reattached.
		/// </summary>
		private void UpdateFontValue()
		{
			Enum linearUnits = CADDocument.GetDocumentDisplayUnit();
			numericSpinCtrl.ValueChanged -= NumericSpinCtrl_ValueChanged;
			if ((DRARINIX.EnSuiteUIUtility.CCEUNITS)linearUnits != m_CurLinearUnits)
			{
				m_CurLinearUnits = (DRARINIX.EnSuiteUIUtility.CCEUNITS)linearUnits;
				SetDisplayUnits(m_CurLinearUnits);
			}
			numericSpinCtrl.ValueChanged += NumericSpinCtrl_ValueChanged;
		}

		/// <summary>
		/// Immediate-mode preview that rebuilds the feature node's display list from the current
		/// points, text, colour and font. It needs an anchor, and in leader mode also a leader end;
		/// otherwise it returns and the existing list stays.
		/// </summary>
		public void ReDraw()
		{
			if (m_dLeaderStartPoint == null)
				return;

			if (m_bIsLeader && m_dLeaderEndPoint == null)
				return;

			bool bDrawLeader = false;
			if (m_bIsLeader && MathUtil.Vector.Distance(m_dLeaderStartPoint, m_dLeaderEndPoint) > 0)
			{
				bDrawLeader = true;
			}

			// GL3DTextWidth is saved here and handed back to SetGlTextSize at the end, so the
			// preview's text size does not leak into other drawing.
			double dTextAngle = DRARINIX.DisplayUtility.GlUtility.GL3DTextWidth;
			double dConvFactor = (double)this.CADDocument.GetDisplayConverFactor();
			// The spin value is in display units, and dividing by the conversion factor gives
			// model units: 12 with a factor of 10 gives 1.2.
			DisplayUtility.GlUtility.SetGlTextSize(Convert.ToDouble(numericSpinCtrl.Value) / dConvFactor);

			double[] ScreenX = new double[3];
			double[] ScreenY = new double[3];
			double[] ScreenZ = new double[3];
			double[] glTransformation = new double[16];

			// These are the current view's X, Y and Z axes as returned by GlUtility. The text
			// matrix is built from them, so the note lies in the screen plane.
			DisplayUtility.GlUtility.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);

			// Negated axes: moving along -Y places the text half a line below its anchor, and
			// moving along -X shifts it left when the leader points left.
			double[] dReverseX = new double[3];
			dReverseX[0] = ScreenX[0] * -1;
			dReverseX[1] = ScreenX[1] * -1;
			dReverseX[2] = ScreenX[2] * -1;

			double[] dReverseY = new double[3];
			dReverseY[0] = ScreenY[0] * -1;
			dReverseY[1] = ScreenY[1] * -1;
			dReverseY[2] = ScreenY[2] * -1;

			// The old list is deleted first; the draw helpers create a fresh one under the same
			// node id.
			if (DRARINIX.DisplayUtility.GlUtility.IsGLList(((DRARINIX.MelveTor.DisplayItemNode)m_featureDisplayNode).m_NodeID))
				DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DRARINIX.MelveTor.DisplayItemNode)m_featureDisplayNode).m_NodeID);

			// Both calls fill in only what is null, so the colour and font handler persist across
			// redraws until a control handler resets them.
			SetPickedTextColor();
			SetFontHandler();

			if (m_sNoteString != null && m_sNoteString.Length > 0)
			{
				// Glyph lists for the current string are built before either draw path uses the
				// handler.
				m_fontHandler.Create3DFontListBase(m_sNoteString);
			}

			// Leader mode draws even with empty text, showing only the leader. Without a leader,
			// something is drawn only when there is text.
			if (m_bIsLeader && m_dLeaderEndPoint != null && m_dLeaderStartPoint != null)
				ReDrawWithLeader(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseX, dReverseY);
			else if (m_sNoteString != null && m_sNoteString.Length > 0 && m_dLeaderStartPoint != null)
				ReDrawOnNoLeader(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseY);

			DisplayUtility.GlUtility.SetGlTextSize(dTextAngle);
			ScreenX = null; ScreenY = null; ScreenZ = null; dReverseX = null; dReverseY = null; glTransformation = null; dReverseY = null;
		}

		/// <summary>
		/// Resets the tool for its next run. It clears the points, colour and pick count, ends the
		/// font handler's display unless OK kept it, and clears the tree selection and the feature
		/// display node.
		/// </summary>
		public void End()
		{
			m_dArowTopPoint = null;
			m_dArowShrpPoint = null;
			m_dArowBotmPoint = null;
			m_dLeaderEndPoint = null;
			m_dLeaderStartPoint = null;

			m_fPickedTextColor = null;

			PickCountLeader = 0;
			if (m_fontHandler != null && m_bClearFontHandle == true)
				m_fontHandler.EndFontDisplay();
			m_fontHandler = null;

			CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
			ClearFeatureDisplayNode();
		}

		public void OnTreeLostFocus()
		{
		}

		/// <summary>
		/// Picking a node in the model tree counts as picking its entity without a view click. A
		/// Pair holding the node goes through DisplayAnnotationProperties. On success the anchor is
		/// read back from the location control, the node becomes the document's only selected
		/// entity, and the count jumps to 1.
		/// </summary>
		public bool OnTreeNodeSelected(Object sender, ITreeItem node)
		{
			// Get picked entity
			bool bRetVal = false;
			System.Web.UI.Pair psPair = null;
			if (node != null)
			{
				double[] dPickPoint = new double[3];//no point is actually selected
				// First holds the node's child count here, while the AddSelectedEntity call below
				// uses -1 instead.
				psPair = new System.Web.UI.Pair(((DRARINIX.MelveTor.DRARINIXTreeNode)node).Nodes.Count, (DRARINIX.MelveTor.DRARINIXTreeNode)node);
				ArrayList pickList = new ArrayList();
				pickList.Add(psPair);
				bRetVal = DisplayAnnotationProperties(pickList, dPickPoint);
				if (bRetVal)
				{
					if (m_dLeaderStartPoint != null)
						m_dLeaderStartPoint = null;
					// The location control holds the resolved location, so its value replaces any
					// earlier anchor.
					m_dLeaderStartPoint = AnntLoctationCtrl.GetLocation();
					CADDocument.ClearSelectedEntities();
					CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, node));
					// A count of 1 means the next mouse moves drag the leader end.
					PickCountLeader = 1;
				}
			}
			return bRetVal;
		}

		/// <summary>
		/// Each of these getters hands the framework a new delegate over the matching handler
		/// below.
		/// </summary>
		DRARINIX.EnSuiteUIUtility.OnPickSelected DRARINIX.EnSuiteUIUtility.ICADFeature.pickProperty
		{
			get
			{
				return new DRARINIX.EnSuiteUIUtility.OnPickSelected(PickedEntity);
			}
		}

		DRARINIX.EnSuiteUIUtility.OnPickValidate DRARINIX.EnSuiteUIUtility.ICADFeature.PickValidate
		{
			get
			{
				return new DRARINIX.EnSuiteUIUtility.OnPickValidate(PickedEntityValidate);
			}
		}

		DRARINIX.EnSuiteUIUtility.OnPickMouseMove DRARINIX.EnSuiteUIUtility.ICADFeature.pickMouseMoveProperty
		{
			get
			{
				return new DRARINIX.EnSuiteUIUtility.OnPickMouseMove(PickMouseMoveEntities);
			}
		}

		/// <summary>
		/// Handles a click in the view and always returns false. A click that hits something sets
		/// the anchor from the 3D mouse point if none exists yet, and loads a hit tree node into
		/// the location control; later hits leave the anchor alone. A click on empty space, with an
		/// anchor in leader mode, fixes the leader end through the helper for the display profile.
		/// </summary>
		public bool PickedEntity(PickEventArgs e)
		{
			if (e.PsIDs != null && e.PsIDs.Count > 0)
			{
				// Only the first pair is read. Its Second item becomes null if it is not a tree
				// node.
				DRARINIX.MelveTor.DRARINIXTreeNode selected = (e.PsIDs[0] as System.Web.UI.Pair).Second as DRARINIX.MelveTor.DRARINIXTreeNode;
				if (PickCountLeader == 0)
				{
					if (m_dLeaderStartPoint == null)
						m_dLeaderStartPoint = new double[3];
					m_dLeaderStartPoint[0] = e.Mouse3DPoint[0];
					m_dLeaderStartPoint[1] = e.Mouse3DPoint[1];
					m_dLeaderStartPoint[2] = e.Mouse3DPoint[2];
					PickCountLeader = 1;
				}
				if (selected != null)
					DisplayAnnotationProperties(e.PsIDs, e.Mouse3DPoint);
			}
			else if (PickCountLeader == 1 && m_bIsLeader == true)
			{
				if(CADDocument.DisplayControl.DisplayControlProfileType == DRARINIX.EnSuiteUIUtility.DISPLAYCONTROLPROFILE.DRARINIX_IMMEDIATE)
					PickEntityForLeaderImmediateMode(e);
				else
					PickEntityForLeaderCoreProfileMode(e);
			}
			return false;
		}
		/// <summary>
		/// Routes the mouse move to the immediate-mode or core-profile helper according to the
		/// display control's profile. Both act only while PickCountLeader is 1.
		/// </summary>
		public bool PickMouseMoveEntities(PickEventArgs e)
		{
			if(CADDocument.DisplayControl.DisplayControlProfileType == DRARINIX.EnSuiteUIUtility.DISPLAYCONTROLPROFILE.DRARINIX_IMMEDIATE)
				return PickMouseMoveImmediateMode(e); //check the follow the mouse features for the motion
			else
				return PickMouseMoveCoreProfileMode(e);
		}
		/// <summary>
		/// Filtering of picked entities is delegated to the location control, which edits the list
		/// through the ref.
		/// </summary>
		public void PickedEntityValidate(ref ArrayList pickedents)
		{
			AnntLoctationCtrl.PickValidate(ref pickedents);
		}

		#region Control Events
		/// <summary>
		/// Copies the WPF panel's controls into fields and hooks their handlers; OK starts disabled
		/// until SetEnableOkButton finds enough input. Each check box uses one handler for Checked
		/// and Unchecked, and bold and italic share Button_Click. The colour swatch and its
		/// drop-down arrow both open the colour dialog.
		/// </summary>
		private void InitializeControlMembers()
		{
			OKBtn = CAWpfCtrl.OkBtn;
			OKBtn.IsEnabled = false;
			OKBtn.Click += OKBtn_Click;

			CancelBtn = CAWpfCtrl.CancelBtn;
			CancelBtn.Click += CancelBtn_Click;

			AnntLoctationCtrl = CAWpfCtrl.AnnotationLocationCtrl;
			AnntLoctationCtrl.InfoValueChangedEvent += new EventHandler(AnntLoctationCtrl_InfoValueChangedEvent);
			AnntLoctationCtrl.LocationCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationControl.LocationCtrlDataCleared(AnntLoctationCtrl_LocationCtrlOnDataClearEvent);
			AnntLoctationCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationControl.FocusInfoEventHandler(AnntLoctationCtrl_FocusInfoEvent);

			AnnotationTextBox = CAWpfCtrl.AnnotationTextBox;
			AnnotationTextBox.PreviewMouseDown += AnnotationTextBox_PreviewMouseDown;
			AnnotationTextBox.TextChanged += AnnotationTextBox_TextChanged;

			IsBoldBBtn = CAWpfCtrl.BoldBtn;
			IsBoldBBtn.Click += Button_Click;
			IsItalicBtn = CAWpfCtrl.ItalicBtn;
			IsItalicBtn.Click += Button_Click;

			withLeaderChckBox = CAWpfCtrl.withLeaderChckBox;
			withLeaderChckBox.Checked += WithLeaderChckBox_Checked;
			withLeaderChckBox.Unchecked += WithLeaderChckBox_Checked;

			flatToScreenCheckBox = CAWpfCtrl.FlattoScreenCheckBox;
			flatToScreenCheckBox.Checked += FlatToScreenCheckBox_Checked;
			flatToScreenCheckBox.Unchecked += FlatToScreenCheckBox_Checked;

			ColorButton = CAWpfCtrl.ClrBtn;
			ColorButton.Click += dropdownBtn_Click;
			dropdownBtn = CAWpfCtrl.dropdownBtn;
			dropdownBtn.Click += dropdownBtn_Click;

			FontTypeComboBox = CAWpfCtrl.FontTypeComboBox;
			FontTypeComboBox.SelectionChanged += FontTypeComboBox_SelectionChanged;

			numericSpinCtrl = CAWpfCtrl.AnnotNumericspinCtrl;
			numericSpinCtrl.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
			numericSpinCtrl.ValueChanged += NumericSpinCtrl_ValueChanged;

			// Leaving the location field moves focus to the text box.
			AnntLoctationCtrl.NextFocusControl = AnnotationTextBox;
			// The font list is filled after SelectionChanged is hooked, so selecting Arial calls
			// UpdateAnnotationTextFont. That call returns early while m_DocumentDispCtrl is still
			// null.
			GetFontCollection();
		}

		private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			UpdateAnnotationTextFont();
		}

		/// <summary>
		/// Scales each 0..255 channel to 0..1, in R, G, B, A order: (255,128,0,255) gives (1.0,
		/// about 0.502, 0.0, 1.0). It returns null only for an empty colour.
		/// </summary>
		private double[] GetRGBA(System.Drawing.Color clr)
		{
			if (clr.IsEmpty)
			{
				return null;
			}
			return new double[] { (double)clr.R / 255.0, (double)clr.G / 255.0, (double)clr.B / 255.0, (double)clr.A / 255.0 };
		}

		/// <summary>
		/// Opens the colour dialog at the current swatch colour, and on OK replaces the swatch
		/// brush. In both outcomes m_fPickedTextColor is rewritten from the resulting colour with
		/// alpha 1 and pushed into any existing font handler. The display list is dropped so the
		/// next redraw uses the new colour.
		/// </summary>
		private void dropdownBtn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Gets the current color & sets the colorDialog to that particular color
			System.Windows.Media.Color color = ((System.Windows.Media.SolidColorBrush)ColorButton.Background).Color;

			System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
			colorDialog.FullOpen = true;
			System.Drawing.Color pickedColor = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
			colorDialog.Color = pickedColor;
			// Taken before the dialog, so a cancel still has the swatch's colour to write back.
			double[] rgb = GetRGBA(pickedColor);
			if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				pickedColor = colorDialog.Color;
				rgb = GetRGBA(pickedColor);
				System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(new System.Windows.Media.Color()
				{
					R = pickedColor.R,
					G = pickedColor.G,
					B = pickedColor.B,
					A = pickedColor.A,
				});
				ColorButton.Background = brush;
			}
			if (m_fPickedTextColor == null)
				m_fPickedTextColor = new float[4];
			m_fPickedTextColor[0] = (float)rgb[0];
			m_fPickedTextColor[1] = (float)rgb[1];
			m_fPickedTextColor[2] = (float)rgb[2];
			m_fPickedTextColor[3] = 1.0f;

			// Delete Display List First!
			if ((DRARINIX.DisplayUtility.GlUtility.IsGLList(((DRARINIX.MelveTor.DisplayItemNode)this.m_featureDisplayNode).m_NodeID)))
				DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DRARINIX.MelveTor.DisplayItemNode)this.m_featureDisplayNode).m_NodeID);

			if (m_fontHandler != null)
				m_fontHandler.SetDisplayColor(m_fPickedTextColor);

			this.Document.RefreshDisplay();
			rgb = null;
		}

		private void NumericSpinCtrl_ValueChanged(object sender, EventArgs e)
		{
			UpdateAnnotationTextFont();
		}

		private void FontTypeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			UpdateAnnotationTextFont();
		}

		/// <summary>
		/// Lists every installed font family by name, then asks for Arial. The font builders fall
		/// back to the name Arial whenever nothing is selected.
		/// </summary>
		private void GetFontCollection()
		{
			System.Drawing.Text.InstalledFontCollection fnt = new System.Drawing.Text.InstalledFontCollection();
			System.Drawing.FontFamily[] fonts = fnt.Families;
			for (int i = 0; i < fonts.Length; ++i)
			{
				FontTypeComboBox.Items.Add(fonts[i].Name);
			}
			FontTypeComboBox.SelectedValue = "Arial";
		}

		/// <summary>
		/// Only stored; it affects the created note through AnnotationPMINode.Create, not the
		/// preview.
		/// </summary>
		private void FlatToScreenCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (flatToScreenCheckBox.IsChecked == true)
			{
				m_bIsViewNormal = true;
			}
			else
			{
				m_bIsViewNormal = false;
			}
		}

		/// <summary>
		/// Switching leader mode changes what OK needs, so the button state is rechecked. The old
		/// preview list is dropped before the refresh.
		/// </summary>
		private void WithLeaderChckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (withLeaderChckBox.IsChecked == true)
			{
				m_bIsLeader = true;
			}
			else
			{
				m_bIsLeader = false;
			}
			SetEnableOkButton();
			// Both the node and its GL list are checked before the delete.
			if (m_featureDisplayNode != null && DRARINIX.OpenGL.gl.IsList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
				DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

			Document.RefreshDisplay();
		}

		/// <summary>
		/// Only CR-LF pairs are removed, so text typed as ab, Enter, cd becomes abcd in both the
		/// preview and the created note.
		/// </summary>
		private void AnnotationTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			m_sNoteString = AnnotationTextBox.Text.Replace("\r\n", string.Empty);
			if (DRARINIX.DisplayUtility.GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
				DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

			Document.RefreshDisplay();

			SetEnableOkButton();
		}

		/// <summary>
		/// Once the leader end is fixed (count 2), a click in the text box sets the view's pick
		/// filter to 0. Earlier clicks, or a missing document, leave the filter alone.
		/// </summary>
		private void AnnotationTextBox_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (Document == null)
				return;

			if (PickCountLeader == 2)
			{
				int iNewFilter = 0;
				SetPickFilter(iNewFilter);
			}
		}

		/// <summary>
		/// Clearing the location field undoes all picks. Both points are dropped, the count returns
		/// to 0 and OK is rechecked. Document and tree selections are cleared before the refresh.
		/// </summary>
		private void AnntLoctationCtrl_LocationCtrlOnDataClearEvent(System.Object sender)
		{
			if (DRARINIX.OpenGL.gl.IsList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
				DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

			m_dLeaderEndPoint = null;
			m_dLeaderStartPoint = null;
			SetEnableOkButton();
			PickCountLeader = 0;
			CADDocument.ClearSelectedEntities();
			CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
			CADDocument.RefreshDisplay();
		}

		/// <summary>
		/// Location values arrive in display units and are divided by the conversion factor into
		/// model units: X = 25 with a factor of 10 gives 2.5. The count is set to 1 even after a
		/// fixed leader end. Mouse moves then drag the end again, and in leader mode OK stays
		/// disabled until a new end is picked.
		/// </summary>
		private void AnntLoctationCtrl_InfoValueChangedEvent(object sender, EventArgs e)
		{
			if (m_dLeaderStartPoint == null)
			{
				m_dLeaderStartPoint = new double[3];
			}
			PickCountLeader = 1;
			double dConvFactor = (double)this.CADDocument.GetDisplayConverFactor();

			m_dLeaderStartPoint[0] = System.Convert.ToDouble(AnntLoctationCtrl.X_Location) / dConvFactor;
			m_dLeaderStartPoint[1] = System.Convert.ToDouble(AnntLoctationCtrl.Y_Location) / dConvFactor;
			m_dLeaderStartPoint[2] = System.Convert.ToDouble(AnntLoctationCtrl.Z_Location) / dConvFactor;

			if (m_featureDisplayNode != null && DRARINIX.DisplayUtility.GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
				DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

			Document.RefreshDisplay();
			// Once a location is set, the location control switches to axis picking and the view
			// filter to 128, written as 64 + 64. DisplayAnnotationProperties sets the same filter
			// value.
			AnntLoctationCtrl.PickFilter = DRARINIX.TalviNix.CCECADControls.DRARINIXLocationControl.FILTER.AXIS;
			SetPickFilter(64 + 64);
			SetEnableOkButton();
		}

		enum AnnotationFocusInfo
		{
			Location,
			Text
		}

		/// <summary>
		/// When focus returns to the location field, point, edge and face picking is restored on
		/// both the control and the view. Any other focus info is ignored.
		/// </summary>
		private void AnntLoctationCtrl_FocusInfoEvent(object sender, object info)
		{
			if (info.ToString() == "Location")
			{
				AnntLoctationCtrl.PickFilter = DRARINIX.TalviNix.CCECADControls.DRARINIXLocationControl.FILTER.POINT |
																DRARINIX.TalviNix.CCECADControls.DRARINIXLocationControl.FILTER.EDGE |
																DRARINIX.TalviNix.CCECADControls.DRARINIXLocationControl.FILTER.FACE;
				int iPickFilter = 7;
				SetPickFilter(iPickFilter);
				return;
			}
		}

		/// <summary>
		/// Leaves the tool through the document's ResetFeature without creating anything. If the
		/// document is of another type, nothing happens.
		/// </summary>
		private void CancelBtn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DRARINIX.CADDocuments.CADDocumentBase CADDoc = Document as DRARINIX.CADDocuments.CADDocumentBase;
			if (CADDoc != null)
			{
				CADDoc.ResetFeature();
			}

		}

		/// <summary>
		/// Places the annotation as a note PMI of the model: the text at the leader's end (or at
		/// the picked point without a leader), in the current view's plane, with its font, size,
		/// style and colour, and a leader back to the picked point.
		/// </summary>
		private void CreateSelectedAnnotationNode()
		{
			// Nothing is created without text and an anchor, or, in leader mode, without a leader
			// end.
			if (string.IsNullOrEmpty(m_sNoteString) || m_dLeaderStartPoint == null || (m_bIsLeader && m_dLeaderEndPoint == null))
				return;
			double[] ScreenX = new double[3];
			double[] ScreenY = new double[3];
			double[] ScreenZ = new double[3];
			DRARINIX.DisplayUtility.GlUtility.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
			// The current view axes fix the note's plane, as they do in the preview.
			string fontName = FontTypeComboBox.SelectedIndex != -1 ? FontTypeComboBox.SelectedItem.ToString() : "Arial";
			// With a leader, the text goes at the leader end and the leader runs back to the
			// anchor. Without one, the text sits at the anchor and no leader point is passed.
			AnnotationPMINode.Create(CADDocument, m_sNoteString, m_bIsLeader ? m_dLeaderEndPoint : m_dLeaderStartPoint, m_bIsLeader ? m_dLeaderStartPoint : null,
				ScreenX, ScreenY, ScreenZ, m_bIsViewNormal, fontName, Convert.ToDouble(numericSpinCtrl.Value), IsBoldBBtn.IsChecked == true, IsItalicBtn.IsChecked == true, m_fPickedTextColor);
		}

		/// <summary>
		/// Creates the note first, while the points and text still exist, then resets the feature.
		/// The flag is cleared before the reset, so End skips EndFontDisplay whenever it runs.
		/// </summary>
		private void OKBtn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DRARINIX.CADDocuments.CADDocumentBase CADDoc = Document as DRARINIX.CADDocuments.CADDocumentBase;
			CreateSelectedAnnotationNode();
			m_bClearFontHandle = false;
			if (CADDoc != null)
			{
				CADDoc.ResetFeature();
			}
		}

		#endregion Control Events

		/// <summary>
		/// Loads only the list's first pair into the location control, with the picked 3D point and
		/// a third argument of 1.0. It sets the view filter to 128 first, and returns the control's
		/// success flag after rechecking OK.
		/// </summary>
		private bool DisplayAnnotationProperties(ArrayList PickedEntityList, double[] MousePicked3DPoint)
		{
			SetPickFilter(64 + 64);
			bool bRetVal = AnntLoctationCtrl.SetPickedEntity((System.Web.UI.Pair)PickedEntityList[0], MousePicked3DPoint, 1.0);
			SetEnableOkButton();
			return bRetVal;
		}

		/// <summary>
		/// OK needs text and an anchor in both modes. Leader mode also needs a fixed end (count
		/// exactly 2), while without a leader any count of 1 or more will do. With text typed and
		/// the leader still following the mouse, the count is 1, so OK is enabled only without a
		/// leader.
		/// </summary>
		private void SetEnableOkButton()
		{
			if (m_bIsLeader == true)
			{
				if (m_sNoteString != null && m_sNoteString.Length > 0
					&& m_dLeaderStartPoint != null && PickCountLeader == 2)
				{
					OKBtn.IsEnabled = true;
				}
				else
				{
					OKBtn.IsEnabled = false;
				}
			}
			else
			{
				if (m_sNoteString != null && m_sNoteString.Length > 0
					&& m_dLeaderStartPoint != null && PickCountLeader >= 1)
				{
					OKBtn.IsEnabled = true;
				}
				else
				{
					OKBtn.IsEnabled = false;
				}
			}
		}

		/// <summary>
		/// Returns a string of the character 1 as long as the input, so abc gives 111; a null input
		/// gives null.
		/// </summary>
		private String CollectTextSymboledString(String m_sNoteString)
		{
			string sSymboledString = null;
			if (m_sNoteString != null)
			{
				sSymboledString = "";
				for (int i = 0; i < m_sNoteString.Length; i++)
				{
					sSymboledString += "1";
				}
				return sSymboledString;
			}
			return sSymboledString;
		}

		/// <summary>
		/// Fills a row-major 4x4 matrix. Its first three columns are refDir1, refDir2 and
		/// normalDir, its last column is txtPos, and the bottom row is 0 0 0 1. With unit axes and
		/// txtPos (5,2,0), the rows read 1 0 0 5, then 0 1 0 2, then 0 0 1 0, then 0 0 0 1. A null
		/// array is allocated and returned through the ref.
		/// </summary>
		private void SetTransformation(double[] txtPos, double[] refDir1, double[] refDir2, double[] normalDir, ref double[] glTransformation)
		{
			if (glTransformation == null)
				glTransformation = new double[16];

			glTransformation[0] = refDir1[0];
			glTransformation[4] = refDir1[1];
			glTransformation[8] = refDir1[2];

			glTransformation[1] = refDir2[0];
			glTransformation[5] = refDir2[1];
			glTransformation[9] = refDir2[2];

			glTransformation[2] = normalDir[0];
			glTransformation[6] = normalDir[1];
			glTransformation[10] = normalDir[2];

			//translation vector
			glTransformation[3] = txtPos[0];
			glTransformation[7] = txtPos[1];
			glTransformation[11] = txtPos[2];

			glTransformation[12] = glTransformation[13] = glTransformation[14] = 0.0;
			glTransformation[15] = 1;
		}

		/// <summary>
		/// Rebuilds the font handler from the toggles, font list, size and colour whenever one of
		/// them changes; both toggles on give Bold plus Italic. The old handler's display is ended
		/// first, and the display list is dropped so the next redraw uses the new glyphs.
		/// </summary>
		private void UpdateAnnotationTextFont()
		{
			System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
			if (IsBoldBBtn.IsChecked == true)
			{
				fontStyle = System.Drawing.FontStyle.Bold;
			}
			if (IsItalicBtn.IsChecked == true)
			{
				fontStyle = fontStyle | System.Drawing.FontStyle.Italic;
			}

			if (m_DocumentDispCtrl != null)
			{
				if (m_fontHandler != null)
				{
					m_fontHandler.EndFontDisplay();
					m_fontHandler = null;
				}
				DRARINIX.MelveTor.FileItemNode myFile = this.CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.FileItemNode;
				double dConvFactor = (double)this.CADDocument.GetDisplayConverFactor();
				// Line height in model units is the spin value times the file-unit factor, divided
				// by the display factor: 10 with factors 1 and 10 gives 1.0. The tree's first node
				// is read as a FileItemNode.
				double dTextSizeToRequiredLineHeight = System.Convert.ToDouble(numericSpinCtrl.Value) * DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(myFile.GetFileUnit()) / dConvFactor;

				string fontName = string.Empty;
				//Font Handler code
				if (FontTypeComboBox.SelectedIndex != -1)
				{
					fontName = FontTypeComboBox.SelectedItem.ToString();
				}
				else
				{
					fontName = "Arial";
				}

				bool UseTextArea = true;
				m_fontHandler = new DRARINIX.MelveTor.DRARINIXFontHandler(fontName, dTextSizeToRequiredLineHeight, fontStyle,
															false, UseTextArea); //hollow font is not present in wpf for Annotations,kept it false
				m_fontHandler.SetUnitConversionFactor(DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(myFile.GetFileUnit()));
				m_fontHandler.SetCurrentDC(m_DocumentDispCtrl.DOCUMENTCURRENTDC, false);
				m_fontHandler.SetDisplayColor(m_fPickedTextColor);

				// Delete Display List First!
				if ((DRARINIX.DisplayUtility.GlUtility.IsGLList(((DRARINIX.MelveTor.DisplayItemNode)this.m_featureDisplayNode).m_NodeID)))
					DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DRARINIX.MelveTor.DisplayItemNode)this.m_featureDisplayNode).m_NodeID);

				m_DocumentDispCtrl.RefreshDisplay();
			}
		}

		/// <summary>
		/// Draws the fixed leader, computes the arrowhead points at the anchor, and then draws the
		/// text at the leader end.
		/// </summary>
		private void ReDrawOnSecondPick(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY, bool bPosTxtToLeft)
		{
			DisplayUtility.GlUtility.DrawAnnotationLeader(m_dLeaderStartPoint, m_dLeaderEndPoint, m_fPickedTextColor);

			double[] dArrowDir = new double[3];
			double[] dLeaderDir = new double[3];
			DRARINIX.MathUtil.Vector.FindUnitVector(m_dLeaderStartPoint, m_dLeaderEndPoint, dLeaderDir);
			DRARINIX.MathUtil.Vector.Normalize(ref dLeaderDir);

			// Crossing ScreenZ with the leader direction gives a vector at right angles to both.
			// It lies in the screen plane and sets the arrowhead's width direction.
			dArrowDir = DRARINIX.MathUtil.Vector.Cross(ScreenZ, dLeaderDir);
			DRARINIX.DisplayUtility.GlUtility.GetArrowPoints(m_dLeaderStartPoint, dArrowDir, dLeaderDir,
									   m_dArowTopPoint, m_dArowBotmPoint, m_dArowShrpPoint);
			dArrowDir = null;
			dLeaderDir = null;

			if (m_sNoteString != null && m_sNoteString.Length > 0)
			{
				// The text hangs half a text height below the leader end along -Y. When the leader
				// points left, the text is pushed left by its own length so that it ends at the
				// leader end.
				double[] dTextPos = new double[3];
				DRARINIX.MathUtil.Vector.FindEndPoint(m_dLeaderEndPoint,
												DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2,
												dReverseY, dTextPos);
				if (bPosTxtToLeft == true)
				{
					double dTextLngth = 0.0;
					if (m_fontHandler != null)
					{
						dTextLngth = m_fontHandler.GlStringLength(m_sNoteString);
					}
					else
					{
						dTextLngth = DisplayUtility.GlUtility.GlStringLength(m_sNoteString);
					}
					// Uses the handler's measured string width when a handler exists, and the GL
					// default width otherwise.
					DRARINIX.MathUtil.Vector.FindEndPoint(dTextPos, dTextLngth, dReverseX, dTextPos);
				}

				SetTransformation(dTextPos, ScreenX, ScreenY, ScreenZ, ref glTransformation);
				m_fontHandler.SetDisplayText(m_sNoteString);
				DisplayUtility.GlUtility.Draw3DAnnotationNotes(dTextPos, glTransformation,
												  ScreenX, m_fontHandler);
				dTextPos = null;
			}
		}

		/// <summary>
		/// Same leader and text placement as ReDrawOnSecondPick but without arrowhead points. This
		/// is the stage where the end still follows the mouse.
		/// </summary>
		private void ReDrawOnFirstPick(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY, bool bPosTxtToLeft)
		{
			DisplayUtility.GlUtility.DrawAnnotationLeader(m_dLeaderStartPoint, m_dLeaderEndPoint, m_fPickedTextColor);

			if (m_sNoteString != null && m_sNoteString.Length > 0)
			{
				double[] dTextPos = new double[3];
				DRARINIX.MathUtil.Vector.FindEndPoint(m_dLeaderEndPoint,
												DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2,
												dReverseY, dTextPos);
				if (bPosTxtToLeft == true)
				{
					double dTextLngth = 0.0;
					if (m_fontHandler != null)
					{
						dTextLngth = m_fontHandler.GlStringLength(m_sNoteString);
					}
					else
					{
						dTextLngth = DisplayUtility.GlUtility.GlStringLength(m_sNoteString);
					}
					DRARINIX.MathUtil.Vector.FindEndPoint(dTextPos, dTextLngth, dReverseX, dTextPos);
				}

				SetTransformation(dTextPos, ScreenX, ScreenY, ScreenZ, ref glTransformation);
				m_fontHandler.SetDisplayText(m_sNoteString);
				DisplayUtility.GlUtility.Draw3DAnnotationNotes(dTextPos, glTransformation,
												  ScreenX, m_fontHandler);
				dTextPos = null;
			}
		}

		/// <summary>
		/// Records the text-only preview in a new display list under the feature node id, between
		/// GlSettingsON and GLSettingsOFF. The text hangs half a text height below the anchor.
		/// </summary>
		private void ReDrawOnNoLeader(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseY)
		{
			DisplayUtility.GlUtility.CreateNewList(((DRARINIX.MelveTor.DisplayItemNode)this.m_featureDisplayNode).m_NodeID);
			DisplayUtility.GlUtility.GlSettingsON();

			double[] dTextPos = new double[3];
			DRARINIX.MathUtil.Vector.FindEndPoint(m_dLeaderStartPoint,
											DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2,
											dReverseY, dTextPos);

			SetTransformation(dTextPos, ScreenX, ScreenY, ScreenZ, ref glTransformation);
			m_fontHandler.SetDisplayText(m_sNoteString);
			DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(dTextPos, glTransformation,
											  ScreenX, m_fontHandler);
			dTextPos = null;
			DRARINIX.DisplayUtility.GlUtility.GLSettingsOFF();
			DRARINIX.DisplayUtility.GlUtility.EndList();
		}

		/// <summary>
		/// Chooses the text side in window coordinates. If the anchor projects to the right of the
		/// leader end, for example x 400 against x 250, the text goes to the left of the end. The
		/// leader and text are then recorded into a new display list, with the arrowhead variant
		/// once the end is fixed.
		/// </summary>
		private void ReDrawWithLeader(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY)
		{
			double[] dLeaderStart = new double[3];
			double[] dLeaderEnd = new double[3];
			DRARINIX.DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(m_dLeaderStartPoint, dLeaderStart);
			DRARINIX.DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(m_dLeaderEndPoint, dLeaderEnd);

			bool bPosTxtToLeft = false;
			if (dLeaderStart[0] > dLeaderEnd[0])
			{
				bPosTxtToLeft = true;
			}
			dLeaderStart = null; dLeaderEnd = null;

			DisplayUtility.GlUtility.CreateNewList(((DRARINIX.MelveTor.DisplayItemNode)this.m_featureDisplayNode).m_NodeID);
			DisplayUtility.GlUtility.GlSettingsON();
			// The colour is set before drawing so the list records it.
			OpenGL.gl.Color4d(m_fPickedTextColor[0], m_fPickedTextColor[1],
							  m_fPickedTextColor[2], m_fPickedTextColor[3]);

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
		#region Pick Functions

		/// <summary>
		/// Fixes the leader end from a click on empty space and moves the count to 2, which enables
		/// OK when text exists. The end starts as the 3D mouse point if none was being tracked, and
		/// is then replaced by a point on the pick ray.
		/// </summary>
		private void PickEntityForLeaderImmediateMode(PickEventArgs e)
		{
			double[] ScreenX = new double[3];
			double[] ScreenY = new double[3];
			double[] ScreenZ = new double[3];

			DisplayUtility.GlUtility.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
			ScreenX = DRARINIX.MathUtil.Vector.Cross(ScreenZ, ScreenY);

			if (m_dLeaderEndPoint == null)
			{
				m_dLeaderEndPoint = new double[3];
				m_dLeaderEndPoint[0] = e.Mouse3DPoint[0];
				m_dLeaderEndPoint[1] = e.Mouse3DPoint[1];
				m_dLeaderEndPoint[2] = e.Mouse3DPoint[2];
			}

			// The ray is built from the event's 2D mouse point, whose y counts from the viewport's
			// bottom; GetPickingRay takes it from the top.
			int[] viewport = new int[4];
			OpenGL.gl.GetIntegerv(OpenGL.gl.GL_VIEWPORT, viewport);
			DRARINIX.DisplayUtility.PickingRay pickRayImmFirstPick = new DRARINIX.DisplayUtility.PickingRay();
			DisplayUtility.GlUtility.GetPickingRay(new System.Drawing.Point((int)e.Mouse2DPoint[0],
				viewport[3] - (int)e.Mouse2DPoint[1]), out pickRayImmFirstPick,
				new double[] {
				CADDocument.DisplayControl.CurrentViewPortData.centX,
				CADDocument.DisplayControl.CurrentViewPortData.centY,
				CADDocument.DisplayControl.CurrentViewPortData.centZ
				}
			);
			double[] Ray1Orig = new double[3];
			Ray1Orig[0] = pickRayImmFirstPick.ptX;
			Ray1Orig[1] = pickRayImmFirstPick.ptY;
			Ray1Orig[2] = pickRayImmFirstPick.ptZ;

			double[] Ray1Direction = new double[3];
			Ray1Direction[0] = pickRayImmFirstPick.dirX;
			Ray1Direction[1] = pickRayImmFirstPick.dirY;
			Ray1Direction[2] = pickRayImmFirstPick.dirZ;

			// This is the distance from the ray origin to the plane through the anchor with normal
			// ScreenZ. Walking that far along the ray lands in that plane when the ray runs along
			// ScreenZ, which keeps the leader parallel to the screen. A distance that is not
			// positive leaves the previous end point.
			double distAlongRotAxPreMove = DRARINIX.MathUtil.MathUtility.GetMinDistBetweenPointAndPlane(Ray1Orig, m_dLeaderStartPoint, ScreenZ, true);
			if (distAlongRotAxPreMove > 0)
			{
				DRARINIX.MathUtil.Vector.FindEndPoint(Ray1Orig, distAlongRotAxPreMove, Ray1Direction, m_dLeaderEndPoint);
			}

			// A count of 2 stops the mouse-move handlers from moving the end.
			PickCountLeader = 2;
			SetEnableOkButton();

			ScreenX = null;
			ScreenY = null;
			ScreenZ = null;
		}

		/// <summary>
		/// Drags the leader end with the mouse while only the anchor is placed (count 1); at any
		/// other count it returns false and changes nothing. After moving the end it drops the
		/// display list, so the next redraw draws to the new end.
		/// </summary>
		private bool PickMouseMoveImmediateMode(PickEventArgs e)
		{
			if (PickCountLeader != 1)
				return false;

			if (m_dLeaderEndPoint == null)
				m_dLeaderEndPoint = new double[3];

			m_dLeaderEndPoint[0] = e.Mouse3DPoint[0];
			m_dLeaderEndPoint[1] = e.Mouse3DPoint[1];
			m_dLeaderEndPoint[2] = e.Mouse3DPoint[2];

			int[] viewport = new int[4];
			OpenGL.gl.GetIntegerv(OpenGL.gl.GL_VIEWPORT, viewport);
			DRARINIX.DisplayUtility.PickingRay pickRayImmFirstPick = new DRARINIX.DisplayUtility.PickingRay();
			DisplayUtility.GlUtility.GetPickingRay(new System.Drawing.Point((int)e.Mouse2DPoint[0],
				viewport[3] - (int)e.Mouse2DPoint[1]), out pickRayImmFirstPick,
				new double[] {
				CADDocument.DisplayControl.CurrentViewPortData.centX,
				CADDocument.DisplayControl.CurrentViewPortData.centY,
				CADDocument.DisplayControl.CurrentViewPortData.centZ
				}
			);
			double[] Ray1Orig = new double[3];
			Ray1Orig[0] = pickRayImmFirstPick.ptX;
			Ray1Orig[1] = pickRayImmFirstPick.ptY;
			Ray1Orig[2] = pickRayImmFirstPick.ptZ;

			double[] Ray1Direction = new double[3];
			Ray1Direction[0] = pickRayImmFirstPick.dirX;
			Ray1Direction[1] = pickRayImmFirstPick.dirY;
			Ray1Direction[2] = pickRayImmFirstPick.dirZ;

			double[] ScreenX = new double[3];
			double[] ScreenY = new double[3];
			double[] ScreenZ = new double[3];

			DisplayUtility.GlUtility.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
			ScreenX = DRARINIX.MathUtil.Vector.Cross(ScreenZ, ScreenY);

			// Same projection as the leader pick; the raw mouse point stands when the distance is
			// not positive.
			double distAlongRotAxPreMove = DRARINIX.MathUtil.MathUtility.GetMinDistBetweenPointAndPlane(Ray1Orig, m_dLeaderStartPoint, ScreenZ, true);
			if (distAlongRotAxPreMove > 0)
			{
				DRARINIX.MathUtil.Vector.FindEndPoint(Ray1Orig, distAlongRotAxPreMove, Ray1Direction, m_dLeaderEndPoint);
			}

			ScreenX = null;
			ScreenY = null;
			ScreenZ = null;

			if (DisplayUtility.GlUtility.IsGLList(((DRARINIX.MelveTor.DisplayItemNode)this.m_featureDisplayNode).m_NodeID))
				DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DRARINIX.MelveTor.DisplayItemNode)this.m_featureDisplayNode).m_NodeID);
			return true;
		}

		/// <summary>
		/// Core-profile version of the immediate mouse move. The ray comes from the control's
		/// model-view and projection matrices and the raw window point, with no y flip. No display
		/// list is dropped because the core-profile redraw builds none.
		/// </summary>
		private bool PickMouseMoveCoreProfileMode(PickEventArgs e)
		{
			if (PickCountLeader != 1)
				return false;

			if (m_dLeaderEndPoint == null)
				m_dLeaderEndPoint = new double[3];

			m_dLeaderEndPoint[0] = e.Mouse3DPoint[0];
			m_dLeaderEndPoint[1] = e.Mouse3DPoint[1];
			m_dLeaderEndPoint[2] = e.Mouse3DPoint[2];

			System.Drawing.Point p = new System.Drawing.Point((int)e.Mouse2DPoint[0], (int)e.Mouse2DPoint[1]);
			DRARINIX.DisplayUtility.PickingRay pickRayImmFirstPick;

			DRARINIX.DisplayComponent.CoreProfileGLControl coreprofileDisplayControl = this.CADDocument.DisplayControl as DRARINIX.DisplayComponent.CoreProfileGLControl;
			OpenTK.Matrix4 modelMatrix = coreprofileDisplayControl.ModelViewMatrix;
			OpenTK.Matrix4 projectionmatrix = coreprofileDisplayControl.ProjectionMatrix;

			float[] viewportarray = new float[4];
			OpenTK.Graphics.ES11.GL.GetFloat(OpenTK.Graphics.ES11.GetPName.Viewport, viewportarray);
			OpenTK.Vector4 viewport = new OpenTK.Vector4(viewportarray[0], viewportarray[1], viewportarray[2], viewportarray[3]);
			double[] data = new double[] { CADDocument.DisplayControl.CurrentViewPortData.centX, CADDocument.DisplayControl.CurrentViewPortData.centY, CADDocument.DisplayControl.CurrentViewPortData.centZ };

			DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.GetPickingRay(modelMatrix, projectionmatrix, viewport, p,
																			out pickRayImmFirstPick, data);

			double[] ScreenX = new double[3];
			double[] ScreenY = new double[3];
			double[] ScreenZ = new double[3];

			this.CADDocument.DisplayControl.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
			ScreenX = DRARINIX.MathUtil.Vector.Cross(ScreenZ, ScreenY);

			double[] Ray1Orig = new double[3];
			Ray1Orig[0] = pickRayImmFirstPick.ptX;
			Ray1Orig[1] = pickRayImmFirstPick.ptY;
			Ray1Orig[2] = pickRayImmFirstPick.ptZ;

			double[] Ray1Direction = new double[3];
			Ray1Direction[0] = pickRayImmFirstPick.dirX;
			Ray1Direction[1] = pickRayImmFirstPick.dirY;
			Ray1Direction[2] = pickRayImmFirstPick.dirZ;

			double distAlongRotAxPreMove = DRARINIX.MathUtil.MathUtility.GetMinDistBetweenPointAndPlane(Ray1Orig, m_dLeaderStartPoint, ScreenZ, true);
			if (distAlongRotAxPreMove > 0)
			{
				DRARINIX.MathUtil.Vector.FindEndPoint(Ray1Orig, distAlongRotAxPreMove, Ray1Direction, m_dLeaderEndPoint);
			}

			ScreenX = null;
			ScreenY = null;
			ScreenZ = null;

			return true;
		}

		/// <summary>
		/// Core-profile version of PickEntityForLeaderImmediateMode; only the ray construction
		/// differs.
		/// </summary>
		private void PickEntityForLeaderCoreProfileMode(PickEventArgs e)
		{
			double[] ScreenX = new double[3];
			double[] ScreenY = new double[3];
			double[] ScreenZ = new double[3];

			this.CADDocument.DisplayControl.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
			ScreenX = DRARINIX.MathUtil.Vector.Cross(ScreenZ, ScreenY);

			if (m_dLeaderEndPoint == null)
			{
				m_dLeaderEndPoint = new double[3];
				m_dLeaderEndPoint[0] = e.Mouse3DPoint[0];
				m_dLeaderEndPoint[1] = e.Mouse3DPoint[1];
				m_dLeaderEndPoint[2] = e.Mouse3DPoint[2];
			}

			DRARINIX.DisplayUtility.PickingRay pickRayImmFirstPick;
			System.Drawing.Point p = new System.Drawing.Point((int)e.Mouse2DPoint[0], (int)e.Mouse2DPoint[1]);

			DRARINIX.DisplayComponent.CoreProfileGLControl coreprofileDisplayControl = this.CADDocument.DisplayControl as DRARINIX.DisplayComponent.CoreProfileGLControl;
			OpenTK.Matrix4 modelMatrix = coreprofileDisplayControl.ModelViewMatrix;
			OpenTK.Matrix4 projectionmatrix = coreprofileDisplayControl.ProjectionMatrix;

			float[] viewportarray = new float[4];
			OpenTK.Graphics.ES11.GL.GetFloat(OpenTK.Graphics.ES11.GetPName.Viewport, viewportarray);
			OpenTK.Vector4 viewport = new OpenTK.Vector4(viewportarray[0], viewportarray[1], viewportarray[2], viewportarray[3]);
			double[] data = new double[] { CADDocument.DisplayControl.CurrentViewPortData.centX, CADDocument.DisplayControl.CurrentViewPortData.centY, CADDocument.DisplayControl.CurrentViewPortData.centZ };

			DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.GetPickingRay(modelMatrix, projectionmatrix, viewport, p,
																			out pickRayImmFirstPick, data);

			double[] Ray1Orig = new double[3];
			Ray1Orig[0] = pickRayImmFirstPick.ptX;
			Ray1Orig[1] = pickRayImmFirstPick.ptY;
			Ray1Orig[2] = pickRayImmFirstPick.ptZ;

			double[] Ray1Direction = new double[3];
			Ray1Direction[0] = pickRayImmFirstPick.dirX;
			Ray1Direction[1] = pickRayImmFirstPick.dirY;
			Ray1Direction[2] = pickRayImmFirstPick.dirZ;

			double distAlongRotAxPreMove = DRARINIX.MathUtil.MathUtility.GetMinDistBetweenPointAndPlane(Ray1Orig, m_dLeaderStartPoint, ScreenZ, true);
			if (distAlongRotAxPreMove > 0)
			{
				DRARINIX.MathUtil.Vector.FindEndPoint(Ray1Orig, distAlongRotAxPreMove, Ray1Direction, m_dLeaderEndPoint);
			}

			// Fixing the end stops mouse-move tracking and lets OK enable.
			PickCountLeader = 2;
			SetEnableOkButton();

			ScreenX = null;
			ScreenY = null;
			ScreenZ = null;
		}
		#endregion PickFunctions
		/// <summary>
		/// Creates a font handler only when none exists, using the same line-height formula as
		/// UpdateAnnotationTextFont but an Underline style. A handler already built by
		/// UpdateAnnotationTextFont is kept as it is.
		/// </summary>
		private void SetFontHandler()
		{
			if (m_fontHandler == null)
			{
				DRARINIX.MelveTor.FileItemNode myFile = this.CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.FileItemNode;
				double dConvFactor = (double)this.CADDocument.GetDisplayConverFactor();
				double dTextSizeToRequiredLineHeight = System.Convert.ToDouble(this.numericSpinCtrl.Value) * DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(myFile.GetFileUnit()) / dConvFactor;
				String fontname;
				bool UseTextArea = true;
				if (FontTypeComboBox.SelectedIndex != -1)
				{
					fontname = FontTypeComboBox.SelectedItem.ToString();
				}
				else
				{
					fontname = "Arial";
				}
				m_fontHandler = new DRARINIX.MelveTor.DRARINIXFontHandler(fontname, dTextSizeToRequiredLineHeight,
					System.Drawing.FontStyle.Underline, false, UseTextArea);
				m_fontHandler.SetUnitConversionFactor(DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(myFile.GetFileUnit()));
				m_fontHandler.SetCurrentDC(m_DocumentDispCtrl.DOCUMENTCURRENTDC, false);
				m_fontHandler.SetDisplayColor(m_fPickedTextColor);
			}
		}

		/// <summary>
		/// Same fallback as in Initialize: the swatch colour with alpha 1, or opaque black for an
		/// empty colour. It is built only when no colour is stored.
		/// </summary>
		private void SetPickedTextColor()
		{
			if (m_fPickedTextColor == null)
			{
				System.Windows.Media.Color Col = ((SolidColorBrush)ColorButton.Background).Color;
				System.Drawing.Color pickedColor = System.Drawing.Color.FromArgb(Col.A, Col.R, Col.G, Col.B);
				double[] rgb = GetRGBA(pickedColor);
				if (rgb != null)
				{
					m_fPickedTextColor = new float[4];
					m_fPickedTextColor[0] = (float)rgb[0];
					m_fPickedTextColor[1] = (float)rgb[1];
					m_fPickedTextColor[2] = (float)rgb[2];
					m_fPickedTextColor[3] = 1.0f;
				}
				else
				{
					m_fPickedTextColor = new float[] { 0.0f, 0.0f, 0.0f, 1.0f };
				}
			}
		}
		/// <summary>
		/// Core-profile entry point. ReDrawCoreProfile runs inside the control's immediate-mode
		/// set-up calls and the GL settings pair, which are opened and closed in nested order.
		/// </summary>
		public void Redraw_CoreProfile()
		{
			var GlCntrl = CADDocument.DisplayControl as DRARINIX.DisplayComponent.CoreProfileGLControl;
			GlCntrl.BeginDrawSetUpImmediateMode();

			DisplayUtility.GlUtility.GlSettingsON();

			ReDrawCoreProfile();

			DisplayUtility.GlUtility.GLSettingsOFF();

			GlCntrl.EndDrawSetUpImmediateMode();
		}

		/// <summary>
		/// Same checks and steps as ReDraw, but nothing is recorded in a display list; the leader
		/// and text are drawn directly.
		/// </summary>
		private void ReDrawCoreProfile()
		{
			if (m_dLeaderStartPoint == null)
				return;

			if (m_bIsLeader && m_dLeaderEndPoint == null)
				return;

			bool bDrawLeader = false;
			if (m_bIsLeader && MathUtil.Vector.Distance(m_dLeaderStartPoint, m_dLeaderEndPoint) > 0)
			{
				bDrawLeader = true;
			}

			double dTextAngle = DRARINIX.DisplayUtility.GlUtility.GL3DTextWidth;
			double dConvFactor = (double)this.CADDocument.GetDisplayConverFactor();
			DisplayUtility.GlUtility.SetGlTextSize(System.Convert.ToDouble(numericSpinCtrl.Value) / dConvFactor);

			double[] ScreenX = new double[3];
			double[] ScreenY = new double[3];
			double[] ScreenZ = new double[3];
			double[] glTransformation = new double[16];

			// The axes come from the display control here, not from GlUtility.
			this.CADDocument.DisplayControl.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);

			double[] dReverseX = new double[3];
			dReverseX[0] = ScreenX[0] * -1;
			dReverseX[1] = ScreenX[1] * -1;
			dReverseX[2] = ScreenX[2] * -1;

			double[] dReverseY = new double[3];
			dReverseY[0] = ScreenY[0] * -1;
			dReverseY[1] = ScreenY[1] * -1;
			dReverseY[2] = ScreenY[2] * -1;

			SetPickedTextColor();
			SetFontHandler();

			if (m_sNoteString != null && m_sNoteString.Length > 0)
			{
				m_fontHandler.Create3DFontListBase(m_sNoteString);
			}

			if (m_bIsLeader && m_dLeaderEndPoint != null && m_dLeaderStartPoint != null)
				ReDrawWithLeaderCoreProfile(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseX, dReverseY);
			else if (m_sNoteString != null && m_sNoteString.Length > 0 && m_dLeaderStartPoint != null)
				ReDrawOnNoLeaderCoreProfile(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseY);

			DisplayUtility.GlUtility.SetGlTextSize(dTextAngle);
			ScreenX = null; ScreenY = null; ScreenZ = null; dReverseX = null; dReverseY = null; glTransformation = null; dReverseY = null;
		}

		private void ReDrawOnSecondPickCoreProfile(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY, bool bPosTxtToLeft)
		{
			new DRARINIX.CoreProfileDisplayUtility.ScreenTransforms(ScreenX, ScreenY, ScreenZ);

			DRARINIX.DisplayComponent.CoreProfileGLControl coreprofileDisplayControl = this.CADDocument.DisplayControl as DRARINIX.DisplayComponent.CoreProfileGLControl;

			// Shader inputs for the arrowhead: model-view times projection in OpenTK's
			// multiplication order, the full control size as the viewport, and the control's
			// shader list.
			var shaderinputs = new DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.ShaderInputs();
			shaderinputs.mvpMat = coreprofileDisplayControl.ModelViewMatrix * coreprofileDisplayControl.ProjectionMatrix;
			shaderinputs.viewport = new OpenTK.Vector4(0, 0, coreprofileDisplayControl.Width, coreprofileDisplayControl.Height);
			shaderinputs.shaderList = coreprofileDisplayControl.ShaderList;


			DRARINIX.MathUtil.EsVector ev = new DRARINIX.MathUtil.EsVector(m_dLeaderStartPoint, m_dLeaderEndPoint);
			DrawAnnotationLeader(m_dLeaderStartPoint, m_dLeaderEndPoint, m_fPickedTextColor);

			double[] dArrowDir = new double[3];
			double[] dLeaderDir = new double[3];
			DRARINIX.MathUtil.Vector.FindUnitVector(m_dLeaderStartPoint, m_dLeaderEndPoint, dLeaderDir);
			DRARINIX.MathUtil.Vector.Normalize(ref dLeaderDir);

			dArrowDir = DRARINIX.MathUtil.Vector.Cross(ScreenZ, dLeaderDir);
			// This size is passed to GetArrowPoints with the shader inputs, and the arrow points
			// here are computed at the leader end.
			double arrowsize = 6;
			DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.GetArrowPoints(shaderinputs, m_dLeaderEndPoint, dArrowDir,
																			dLeaderDir,
									 m_dArowTopPoint, m_dArowBotmPoint, m_dArowShrpPoint, arrowsize);
			dArrowDir = null;
			dLeaderDir = null;

			if (m_sNoteString != null && m_sNoteString.Length > 0)
			{
				double[] dTextPos = new double[3];
				DRARINIX.MathUtil.Vector.FindEndPoint(m_dLeaderEndPoint,
												DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2,
												dReverseY, dTextPos);
				if (bPosTxtToLeft == true)
				{
					double dTextLngth = 0.0;
					if (m_fontHandler != null)
					{
						dTextLngth = m_fontHandler.GlStringLength(m_sNoteString);
					}
					else
					{
						dTextLngth = DisplayUtility.GlUtility.GlStringLength(m_sNoteString);
					}
					DRARINIX.MathUtil.Vector.FindEndPoint(dTextPos, dTextLngth, dReverseX, dTextPos);
				}

				SetTransformation(dTextPos, ScreenX, ScreenY, ScreenZ, ref glTransformation);
				m_fontHandler.SetDisplayText(m_sNoteString);
				DrawAnnotationText(dTextPos, glTransformation, ScreenX, m_fontHandler);
			}
		}

		private void ReDrawOnFirstPickCoreProfile(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY, bool bPosTxtToLeft)
		{
			DRARINIX.MathUtil.EsVector ev = new DRARINIX.MathUtil.EsVector(m_dLeaderStartPoint, m_dLeaderEndPoint);
			DrawAnnotationLeader(m_dLeaderStartPoint, m_dLeaderEndPoint, m_fPickedTextColor);


			if (m_sNoteString != null && m_sNoteString.Length > 0)
			{
				double[] dTextPos = new double[3];
				DRARINIX.MathUtil.Vector.FindEndPoint(m_dLeaderEndPoint,
												DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2,
												dReverseY, dTextPos);
				if (bPosTxtToLeft == true)
				{
					double dTextLngth = 0.0;
					if (m_fontHandler != null)
					{
						dTextLngth = m_fontHandler.GlStringLength(m_sNoteString);
					}
					else
					{
						dTextLngth = DisplayUtility.GlUtility.GlStringLength(m_sNoteString);
					}
					DRARINIX.MathUtil.Vector.FindEndPoint(dTextPos, dTextLngth, dReverseX, dTextPos);
				}

				SetTransformation(dTextPos, ScreenX, ScreenY, ScreenZ, ref glTransformation);
				m_fontHandler.SetDisplayText(m_sNoteString);
				DrawAnnotationText(dTextPos, glTransformation, ScreenX, m_fontHandler);
			}
		}

		/// <summary>
		/// Text only, hanging half a text height below the anchor as in the immediate-mode path.
		/// </summary>
		private void ReDrawOnNoLeaderCoreProfile(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseY)
		{
			double[] dTextPos = new double[3];
			DRARINIX.MathUtil.Vector.FindEndPoint(m_dLeaderStartPoint,
											DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight / 2,
											dReverseY, dTextPos);

			SetTransformation(dTextPos, ScreenX, ScreenY, ScreenZ, ref glTransformation);
			m_fontHandler.SetDisplayText(m_sNoteString);
			DrawAnnotationText(dTextPos, glTransformation, ScreenX, m_fontHandler);
		}

		/// <summary>
		/// Projects both leader points to window coordinates using the control's matrices and the
		/// GL viewport, and chooses the text side the same way as ReDrawWithLeader. It then draws
		/// with or without arrowhead points according to the pick count.
		/// </summary>
		private void ReDrawWithLeaderCoreProfile(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseX, double[] dReverseY)
		{
			DRARINIX.DisplayComponent.CoreProfileGLControl coreprofileDisplayControl = this.CADDocument.DisplayControl as DRARINIX.DisplayComponent.CoreProfileGLControl;
			OpenTK.Matrix4 modelMatrix = coreprofileDisplayControl.ModelViewMatrix;
			OpenTK.Matrix4 projectionmatrix = coreprofileDisplayControl.ProjectionMatrix;
			float[] viewportarray = new float[4];
			OpenTK.Graphics.ES11.GL.GetFloat(OpenTK.Graphics.ES11.GetPName.Viewport, viewportarray);
			OpenTK.Vector4 viewport =
								new OpenTK.Vector4(viewportarray[0], viewportarray[1], viewportarray[2], viewportarray[3]);
			OpenTK.Vector3 startpt = new OpenTK.Vector3((float)m_dLeaderStartPoint[0], (float)m_dLeaderStartPoint[1],
																(float)m_dLeaderStartPoint[2]);

			OpenTK.Vector3 endpt = new OpenTK.Vector3((float)m_dLeaderEndPoint[0],
															(float)m_dLeaderEndPoint[1],
															(float)m_dLeaderEndPoint[2]);
			OpenTK.Vector3 leaderstart = DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.
													ConvertGlPntToScreenPnt(modelMatrix, projectionmatrix, viewport, new OpenTK.Vector3(startpt));

			OpenTK.Vector3 leaderend = DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.
													ConvertGlPntToScreenPnt(modelMatrix, projectionmatrix, viewport, new OpenTK.Vector3(endpt));

			bool bPosTxtToLeft = false;
			if (leaderstart[0] > leaderend[0])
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
		/// Thin wrappers over the GlUtility calls, used by the core-profile paths.
		/// </summary>
		private void DrawAnnotationText(double[] Location, double[] glTransformation, double[] TextDirection, DRARINIX.EnSuiteUIUtility.IEsFont DisplayFont)
		{
			DisplayUtility.GlUtility.Draw3DAnnotationNotes(Location, glTransformation,
																					TextDirection, DisplayFont);
		}

		private void DrawAnnotationLeader(double[] dLeaderStartPoint, double[] dLeaderEndPoint, float[] fLeaderEndPoint)
		{
			DisplayUtility.GlUtility.DrawAnnotationLeader(dLeaderStartPoint, dLeaderEndPoint, fLeaderEndPoint);
		}

		/// <summary>
		/// Disposes the designer components, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXMeasureWPFCtrl));
			this.CAWpfCtrl = new WPFUserControls.WPFCreateAnnotationUC();
			this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.myDialog.ClientArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// myDialog
			// 
			this.myDialog.AutoSize = true;
			this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myDialog.ClientArea.Controls.Add(this.elementHost1);
			this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myDialog.Location = new System.Drawing.Point(0, 0);
			this.myDialog.Margin = new System.Windows.Forms.Padding(0);
			this.myDialog.Name = "myDialog";
			this.myDialog.TabIndex = 2;
			// 
			// elementHost1
			// 
			this.elementHost1.AutoSize = true;
			this.elementHost1.Location = new System.Drawing.Point(0, 0);
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.TabIndex = 3;
			this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = CAWpfCtrl;
            this.elementHost1.BackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// WPFCreateAnnotation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Name = "WPFCreateAnnotation";
			this.myDialog.ClientArea.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The explicit IFeatureUI members from here down forward unchanged to the base feature
		/// class.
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
	}
}
