/*
 * A Windows Forms control that lets the user define a section plane in a CAD document and shows a
 * live preview of it. The plane is a location, a normal and two reference directions. SetOwnerForm
 * must run first: it binds the document, reads the display unit, puts the plane at the model
 * bounding-box centre and adds a preview node to the document's display list. The combo box
 * chooses an axis plane or a picked plane or face, which arrives through PSPICKENTY and
 * SetPlaneLocaInfo. The sliders, flip button and offset editor rebuild the shared plane arrays
 * through TransformPlane, then push them to the preview node and refresh the display. OK and
 * Cancel remove the preview and close the parent form.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Web.UI;
using Infragistics.Win;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.LorlaLio;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.DraveTia;
using DRARINIX.CADDocuments;
using System.Drawing;
using DRARINIX.MathUtil;
using UnifiedInterop;
#endregion
namespace DRARINIX.TalviNix.CCECADControls {
	/// <summary>
	/// Holds the plane geometry in document units and shows it in display units, where displayed
	/// value = internal value * m_ConvFact. Public members return the live arrays, not copies, so
	/// callers see later edits.
	/// </summary>
	public class DRARINIXPlaneCtrl : System.Windows.Forms.UserControl {
		#region Plane Center
		/// <summary>
		/// Plane origin. Most handlers overwrite it element by element, but
		/// ReadPlaneInfoFromPickEnt and TransformPlane's callers may replace the whole array.
		/// </summary>
		double[] m_planeLocation = new double[3];
		#endregion
		#region Plane Normal
		/// <summary>
		/// Unit plane normal, recomputed by TransformPlane from the two rotated reference axes.
		/// </summary>
		double[] m_planeNormal = new double[3];
		#endregion
		#region Plane Ref Direction
		/// <summary>
		/// First in-plane direction. After a pick, direction 2 is the cross product of direction 1
		/// and the normal.
		/// </summary>
		private double[] m_planeRefDirection_1 = new double[3];
		private double[] m_planeRefDirection_2 = new double[3];
		#endregion

		#region Normal Direction
		/// <summary>
		/// Bounding-box centre from InitializePlaneCtrl. It is the default location whenever an
		/// axis plane is chosen or the location fields are cleared.
		/// </summary>
		private double[] m_BBoxcent = new double[3];
		/// <summary>
		/// Reference directions as they were at pick time. TransformPlane always rotates these
		/// copies, not the live arrays, so the result depends only on the current slider values and
		/// repeated slider moves do not add up.
		/// </summary>
		private double[] m_TempPlaneRefDirection_1 = new double[3];
		private double[] m_TempPlaneRefDirection_2 = new double[3];
		#endregion

		/// <summary>
		/// Holds the previous offset-editor value divided by m_ConvFact. Between edits it holds the
		/// delta (previous minus new) that is handed to TransformPlane.
		/// </summary>
		private double m_CurrentPlaneMidOffset;
		/// <summary>
		/// At most one of these four flags is set by the combo handler. They choose which fixed
		/// axes TransformPlane rotates.
		/// </summary>
		private bool m_isxyplane;
		private bool m_isxzplane;
		private bool m_isyzplane;
		private bool m_isUserDefPlane;
		private ICADDocument m_CurntDoc;
		/// <summary>
		/// The picked entity: First is the modeler entity id as an int, and Second is the tree node
		/// it belongs to.
		/// </summary>
		private Pair m_PsPlaneEnty;
		/// <summary>
		/// When set, TransformPlane takes the cross product in reverse order, which reverses the
		/// normal.
		/// </summary>
		private bool m_isPlanFlip;
		private CCEUNITS m_docDisplayUnit;
		/// <summary>
		/// Mirrors the enabled state set by EnableControls. The combo handler re-adds the preview
		/// only while this is true.
		/// </summary>
		private bool m_NeedToDrawPlane;
		private DRARINIXPlanePreviewNode m_PreviewNode;
		/// <summary>
		/// Tag used both as the preview node id and as the GL list id that the location handlers
		/// delete.
		/// </summary>
		private int m_NodeId;

		/// <summary>
		/// Drag state for moving the parent form by its header label.
		/// </summary>
		private Point MouseCurrrnetPos;
		private Point MouseNewPos;
		private Point formPos;
		private Point formNewPos;
		private bool mouseDown;

		/// <summary>
		/// Used until SetOwnerForm replaces it with the document unit's factor. Most handlers fetch
		/// it again before use.
		/// </summary>
		double m_ConvFact = 1000; //Conversion factor
		public DRARINIXPlaneCtrl() {
			InitializeComponent();
		}

		/// <summary>
		/// The bounding-box centre must be computed before SelectedIndex is set to 0. Changing the
		/// index from -1 raises sectionPlaneComboBox_SelectedIndexChanged, which copies m_BBoxcent
		/// into the location and sets up the XY plane before the preview node exists.
		/// </summary>
		private void InitializePlaneCtrl() {
			drarinixNumericSpinControl1.UnitType = UnitType.Length;
			drarinixNumericSpinControl1.LinearUnits = LinearUnits.Inch;
			drarinixNumericSpinControl1.ultraNumericEditor1.NumericType = NumericType.Double;
			drarinixNumericSpinControl1.ultraNumericEditor1.PromptChar = ' ';
			drarinixNumericSpinControl1.ultraNumericEditor1.ValueChanged += new EventHandler(drarinixPlaneOffset_ValueChanged);
			drarinixNumericSpinControl1.UnitType = LorlaLio.UnitType.Length;

			// Each unit gets its own spin increment and input mask. For example, millimetres step
			// by 0.001 with three decimals. A unit not listed keeps the inch settings from above.
			switch (m_docDisplayUnit) {
				case CCEUNITS.Custom:
					drarinixNumericSpinControl1.LinearUnits = LorlaLio.LinearUnits.Custom;
					drarinixNumericSpinControl1.Increment = 0.1;
					drarinixNumericSpinControl1.ultraNumericEditor1.MaskInput = "nnnnn.nn";
					locationCtrl.LinearUnits = LorlaLio.LinearUnits.Custom;
					break;
				case CCEUNITS.Meter:
					drarinixNumericSpinControl1.LinearUnits = LorlaLio.LinearUnits.Meter;
					drarinixNumericSpinControl1.Increment = 0.05;
					drarinixNumericSpinControl1.ultraNumericEditor1.MaskInput = "nnnnn.nn";
					locationCtrl.LinearUnits = LorlaLio.LinearUnits.Meter;
					break;
				case CCEUNITS.Millimeter:
					drarinixNumericSpinControl1.LinearUnits = LorlaLio.LinearUnits.Millimeter;
					drarinixNumericSpinControl1.Increment = 0.001;
					drarinixNumericSpinControl1.ultraNumericEditor1.MaskInput = "nnnnn.nnn";
					locationCtrl.LinearUnits = LorlaLio.LinearUnits.Millimeter;
					break;
				case CCEUNITS.Inch:
					drarinixNumericSpinControl1.LinearUnits = LorlaLio.LinearUnits.Inch;
					drarinixNumericSpinControl1.Increment = 1;
					drarinixNumericSpinControl1.ultraNumericEditor1.MaskInput = "nnnnn.nn";
					locationCtrl.LinearUnits = LorlaLio.LinearUnits.Inch;
					break;
			}
			m_ConvFact = UnitConvert.GetUnitConversionFactor(m_docDisplayUnit);

			IDocument curntDoc = m_CurntDoc as IDocument;
			double lBBox = 0; double wBBox = 0; double hBBox = 0;
			CCECADFeatureUtility.GetboundingBoxLength((curntDoc as Document).DisplayControl.BoundingBox, ref lBBox, ref wBBox, ref hBBox, m_BBoxcent);

			m_planeLocation[0] = m_BBoxcent[0];
			m_planeLocation[1] = m_BBoxcent[1];
			m_planeLocation[2] = m_BBoxcent[2];

			// Convert internal coordinates to display units for the text fields.
			locationCtrl.X_Location = (m_planeLocation[0] * m_ConvFact).ToString();
			locationCtrl.Y_Location = (m_planeLocation[1] * m_ConvFact).ToString();
			locationCtrl.Z_Location = (m_planeLocation[2] * m_ConvFact).ToString();

			drarinixSectionPlaneComboBox.SelectedIndex = 0;

			m_NodeId = UniqueIDGenerator.GetUniqueTag();
			m_PreviewNode = new DRARINIXPlanePreviewNode();

			// Register the preview under the generated tag so later handlers can delete its GL
			// list by the same id.
			m_PreviewNode.m_NodeID = (uint)m_NodeId;
			m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);

			(m_CurntDoc as CADDocumentBase).AddNodeToDisplayList(m_PreviewNode);
		}

		/// <summary>
		/// After this runs the PLANE_* getters return null, so a caller must read the plane before
		/// OK or Cancel is handled.
		/// </summary>
		private void CloseParentForm() {
			if (ParentForm != null) {
				ParentForm.Close();
			}

			m_planeLocation = null;
			m_planeNormal = null;
			m_planeRefDirection_1 = null;
			m_planeRefDirection_2 = null;

			m_TempPlaneRefDirection_1 = null;
			m_TempPlaneRefDirection_2 = null;
			m_BBoxcent = null;
		}

		/// <summary>
		/// Turns the flip button, offset group, both sliders and the location fields on or off
		/// together, and records the state in m_NeedToDrawPlane.
		/// </summary>
		private void EnableControls(bool enable) {
			m_NeedToDrawPlane = enable;
			this.drarinixFlipCheckButton.Enabled = this.offsetDistGroupBox.Enabled = this.drarinixSectionviewRotaxis1trackBar.Enabled = this.drarinixSectionviewRotaxis2trackBar.Enabled = enable;
			this.locationCtrl.Enabled = enable;
		}

		/// <summary>
		/// Does nothing unless owner is a Form. The form is used as the CAD document, so it must
		/// also be an ICADDocument and a CADDocumentBase.
		/// </summary>
		public void SetOwnerForm(IWin32Window owner) {
			if (owner != null) {
				Form form = owner as Form;
				if (form != null) {
					m_CurntDoc = form as ICADDocument;
					m_docDisplayUnit = (m_CurntDoc as CADDocumentBase).GetDocumentDisplayUnit();
					InitializePlaneCtrl();
				}
			}
		}

		/// <summary>
		/// Acts only while the combo shows "Select". The list starts as XY, YZ, ZX, Select. A pick
		/// inserts its name at index 3, giving five items, and a later pick replaces that name.
		/// </summary>
		public void SetPickedPlaneName(string planeName) {
			if (drarinixSectionPlaneComboBox.SelectedItem.ToString() == "Select") {
				// Detached so that selecting index 3 does not run the combo handler's case 3,
				// which would reset the sliders and read the pick again.
				this.drarinixSectionPlaneComboBox.SelectedIndexChanged -= new EventHandler(this.sectionPlaneComboBox_SelectedIndexChanged);

				if (drarinixSectionPlaneComboBox.Items.Count == 5) {
					drarinixSectionPlaneComboBox.Items.RemoveAt(3);
				}

				drarinixSectionPlaneComboBox.Items.Insert(3, planeName);
				drarinixSectionPlaneComboBox.SelectedIndex = 3;

				EnableControls(true);
				if (m_CurntDoc != null) {
					m_CurntDoc.SetPickFilter(71);
				}
				drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [Reference Dir 1]";
				drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Reference Dir 2]";

				this.drarinixSectionPlaneComboBox.SelectedIndexChanged += new EventHandler(this.sectionPlaneComboBox_SelectedIndexChanged);

				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
				(m_CurntDoc as CADDocumentBase).AddNodeToDisplayList(m_PreviewNode);

			}
		}

		/// <summary>
		/// Returns an empty string while nothing has been picked.
		/// </summary>
		public string GetSelectedPlaneName() {
			if (drarinixSectionPlaneComboBox.SelectedItem.ToString() != "Select") {
				return drarinixSectionPlaneComboBox.SelectedItem.ToString();
			} else {
				return "";
			}
		}

		public double[] PLANE_LOCATION {
			get {
				return m_planeLocation;
			}
			set {
				m_planeLocation = value;
			}
		}

		public double[] PLANE_NORMAL {
			get {
				return m_planeNormal;
			}
			set {
				m_planeNormal = value;
			}
		}

		public double[] PLANE_REFDIR1 {
			get {
				return m_planeRefDirection_1;
			}
			set {
				m_planeRefDirection_1 = value;
			}
		}

		/// <summary>
		/// The setter ignores assignments unless the combo shows "Select". It reads the geometry
		/// first, then labels the entry either as the tree node text plus "&lt;nodeId&gt;" for a
		/// reference plane, or as "FACE&lt;entityId&gt;" for a face. Other entity types leave the
		/// combo unchanged.
		/// </summary>
		public Pair PSPICKENTY {
			get {
				return m_PsPlaneEnty;
			}
			set {
				if (drarinixSectionPlaneComboBox.SelectedItem.ToString() == "Select") {
					m_PsPlaneEnty = value;
					ENTITYTYPE entyType = ReadPlaneInfoFromPickEnt(value);
					DRARINIXTreeNode ccetreenode = (DRARINIXTreeNode)m_PsPlaneEnty.Second;
					if (entyType == ENTITYTYPE.PLANE) {
						uint nodeId = ((DisplayItemNode)m_PsPlaneEnty.Second).m_NodeID;
						SetPickedPlaneName(((UltraTreeNode)ccetreenode).Text + " <" + nodeId.ToString() + ">");
					} else if (entyType == ENTITYTYPE.FACE) {
						SetPickedPlaneName("FACE" + "<" + ((int)m_PsPlaneEnty.First).ToString() + ">");
					}
				}
			}
		}

		public double[] PLANE_REFDIR2 {
			get {
				return m_planeRefDirection_2;
			}
			set {
				m_planeRefDirection_2 = value;
			}
		}

		/// <summary>
		/// Fills the plane arrays from a picked entity and returns NONE, FACE or PLANE. If the node
		/// is a reference plane, its transformed data overwrites any face data read before, so
		/// PLANE wins. On a null pair it returns NONE at once and leaves every array unchanged.
		/// </summary>
		private ENTITYTYPE ReadPlaneInfoFromPickEnt(Pair PicEnty) {
			if (PicEnty == null) {
				return ENTITYTYPE.NONE;
			}

			int entid = (int)PicEnty.First;
			DRARINIXTreeNode ccetreenode = (DRARINIXTreeNode)PicEnty.Second;
			EntityItemNode entyNode = ccetreenode as EntityItemNode;
			double[,] transMatrix = null;

			if (entyNode != null) {
				transMatrix = ((DRARINIXTreeNode)entyNode).GetTransformation_Cum();
			}

			ENTITYTYPE entType = ENTITYTYPE.NONE;
			// The modeler gives the face geometry in the part's own coordinates. The entity node's
			// cumulative matrix then maps it into model space.
			if (PsUtility.IsFace(entid)) {
				//Face Normal
				PsUtility.FaceGetAxisLocationAndRefDir(entid, m_planeNormal, false, null, true, m_planeRefDirection_1);
				PsUtility.FaceGetCenter(entid, m_planeLocation);

				if (transMatrix != null) {
					//transformed plane location                    
					m_planeLocation = VectorMath.Point3DTran(transMatrix, m_planeLocation);
					m_planeRefDirection_1 = VectorMath.Vector3DTran(transMatrix, m_planeRefDirection_1);
					//Transform of normal
					m_planeNormal = VectorMath.Vector3DTran(transMatrix, m_planeNormal);
				}
				m_planeRefDirection_2 = Vector.Cross(m_planeRefDirection_1, m_planeNormal);
				entType = ENTITYTYPE.FACE;
			}

			transMatrix = null;

			if (ccetreenode.GetNodeType() == NODETYPE.PLANE) {
				RefPlaneNode refPlaneNode = ccetreenode as RefPlaneNode;

				m_planeLocation = refPlaneNode.GetTransformedLocation().coord;
				m_planeNormal = refPlaneNode.GetTransformedNormalDirection().coord;
				m_planeRefDirection_1 = refPlaneNode.GetTransformedRefDirection().coord;

				m_planeRefDirection_2 = Vector.Cross(m_planeRefDirection_1, m_planeNormal);

				entType = ENTITYTYPE.PLANE;
			}

			// Snapshot for TransformPlane's user-defined branch. It is taken after any transform
			// so that later rotations start from model-space directions.
			for (int iTemp = 0; iTemp < 3; iTemp++) {
				m_TempPlaneRefDirection_2[iTemp] = m_planeRefDirection_2[iTemp];
				m_TempPlaneRefDirection_1[iTemp] = m_planeRefDirection_1[iTemp];
			}
			return entType;
		}

		/// <summary>
		/// Only stores the unit. Most handlers read the unit from the document again before
		/// converting.
		/// </summary>
		public void SetDocumentDisplayUnit(CCEUNITS docUnit) {
			m_docDisplayUnit = docUnit;
		}

		/// <summary>
		/// While the combo still shows "Select", the picked point is replaced by the planar face
		/// centre or the reference plane's location. Both are transformed into model space and
		/// stored in a local copy, so the caller's array is not written. The offset is reset to
		/// zero before the editor is cleared. If that clears the editor and raises ValueChanged,
		/// the handler then sees no previous offset and does not shift the plane.
		/// </summary>
		public void SetPlaneLocaInfo(Pair PicEnty, double[] mousePicked3DPoint) {
			if (PicEnty == null) {
				return;
			}
			int entid = (int)PicEnty.First;
			DRARINIXTreeNode ccetreenode = (DRARINIXTreeNode)PicEnty.Second;

			if (drarinixSectionPlaneComboBox.SelectedItem.ToString() == "Select") {
				EntityItemNode entyNode = ccetreenode as EntityItemNode;
				double[,] transMatrix = null;

				if (entyNode != null) {
					transMatrix = ((DRARINIXTreeNode)entyNode).GetTransformation_Cum();
				}

				if (PsUtility.IsPlanarFace(entid)) {
					PsUtility.FaceGetCenter(entid, mousePicked3DPoint);
					if (transMatrix != null) {
						mousePicked3DPoint = VectorMath.Point3DTran(transMatrix, mousePicked3DPoint);
					}
				} else if (ccetreenode.GetNodeType() == NODETYPE.PLANE) {
					RefPlaneNode refPlaneNode = ccetreenode as RefPlaneNode;
					mousePicked3DPoint = refPlaneNode.GetTransformedLocation().coord;
				}

				transMatrix = null;
			}

			m_docDisplayUnit = (m_CurntDoc as CADDocumentBase).GetDocumentDisplayUnit();
			m_ConvFact = UnitConvert.GetUnitConversionFactor(m_docDisplayUnit);
			locationCtrl.SetPickedEntity(PicEnty, mousePicked3DPoint, m_ConvFact);
			m_planeLocation[0] = mousePicked3DPoint[0];
			m_planeLocation[1] = mousePicked3DPoint[1];
			m_planeLocation[2] = mousePicked3DPoint[2];

			// Sliders run from -90 to 90, so these angles run from 0 to 180. TransformPlane
			// rotates by 90 minus each angle, which is the negated slider value.
			double FirstAngle = 90 + drarinixSectionviewRotaxis1trackBar.Value;
			double SecondAngle = 90 + drarinixSectionviewRotaxis2trackBar.Value;
			m_CurrentPlaneMidOffset = 0;
			TransformPlane(0, FirstAngle, SecondAngle);
			double offsetVal = 0;
			drarinixNumericSpinControl1.ultraNumericEditor1.Value = offsetVal;
			if (m_PreviewNode != null) {
				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
			}

			DoRefresh();
		}

		public void ReDrawPlane() {

		}

		/// <summary>
		/// Rotates two in-plane axes, Axis13 and Axis21, about the axes Axis11 and Axis12, and
		/// builds the normal from them. Each call starts from fixed axes or from the pick-time
		/// copies, so the result depends only on the current angles. Example: slider 1 at 30 gives
		/// FirstAngle 120, which is a rotation of -30 about Axis11. For axis planes the offset is
		/// added straight to the plane's fixed coordinate before rotating. For a user-defined plane
		/// it is applied along the new normal afterwards. If no flag is set, all four axes stay
		/// zero.
		/// </summary>
		private void TransformPlane(double offset, double FirstAngle, double SecondAngle) {
			double[] Axis11 = new double[3];
			double[] Axis12 = new double[3];
			double[] Axis13 = new double[3];
			double[] Axis21 = new double[3];

			//xy plane
			if (m_isxyplane) {
				Axis11[0] = 1; Axis11[1] = 0; Axis11[2] = 0;
				Axis12[0] = 0; Axis12[1] = 1; Axis12[2] = 0;
				Axis13[0] = 1; Axis13[1] = 0; Axis13[2] = 0;
				Axis21[0] = 0; Axis21[1] = 1; Axis21[2] = 0;
				m_planeLocation[2] = m_planeLocation[2] + offset;

			}
			//yz plane
			if (m_isyzplane) {
				Axis11[0] = 0; Axis11[1] = 1; Axis11[2] = 0;
				Axis12[0] = 0; Axis12[1] = 0; Axis12[2] = 1;
				Axis13[0] = 0; Axis13[1] = 1; Axis13[2] = 0;
				Axis21[0] = 0; Axis21[1] = 0; Axis21[2] = 1;
				m_planeLocation[0] = m_planeLocation[0] + offset;
			}

			//xz plane
			if (m_isxzplane) {
				Axis11[0] = 0; Axis11[1] = 0; Axis11[2] = 1;
				Axis12[0] = 1; Axis12[1] = 0; Axis12[2] = 0;
				Axis13[0] = 0; Axis13[1] = 0; Axis13[2] = 1;
				Axis21[0] = 1; Axis21[1] = 0; Axis21[2] = 0;
				m_planeLocation[1] = m_planeLocation[1] + offset;
			}

			//Named plane
			if (m_isUserDefPlane) {
				Axis11[0] = m_TempPlaneRefDirection_1[0];
				Axis11[1] = m_TempPlaneRefDirection_1[1];
				Axis11[2] = m_TempPlaneRefDirection_1[2];
				Axis12[0] = m_TempPlaneRefDirection_2[0];
				Axis12[1] = m_TempPlaneRefDirection_2[1];
				Axis12[2] = m_TempPlaneRefDirection_2[2];
				Axis13[0] = m_TempPlaneRefDirection_1[0];
				Axis13[1] = m_TempPlaneRefDirection_1[1];
				Axis13[2] = m_TempPlaneRefDirection_1[2];
				Axis21[0] = m_TempPlaneRefDirection_2[0];
				Axis21[1] = m_TempPlaneRefDirection_2[1];
				Axis21[2] = m_TempPlaneRefDirection_2[2];
			}
			//Rotate about x axis
			MathUtility.RotatePointAboutAxis(90 - FirstAngle, Axis11, ref Axis13);
			//Rotate about y axis
			MathUtility.RotatePointAboutAxis(90 - SecondAngle, Axis12, ref Axis13);
			//Rotate about x axis
			MathUtility.RotatePointAboutAxis(90 - FirstAngle, Axis11, ref Axis21);
			//Rotate about y axis 
			MathUtility.RotatePointAboutAxis(90 - SecondAngle, Axis12, ref Axis21);
			// For XY with no rotation, Axis21 x Axis13 = (0,1,0) x (1,0,0) = (0,0,-1), which
			// matches the normal the combo handler assigns. Flipping gives (0,0,1).
			if (m_isPlanFlip) {
				m_planeNormal = VectorMath.VectorCross(Axis13, Axis21);
			} else {
				m_planeNormal = VectorMath.VectorCross(Axis21, Axis13);
			}

			//For Flip
			if (m_isUserDefPlane) {
				// The offset holds previous minus new. With no flip, moving by -offset shifts the
				// plane forward along the normal by the increase in the editor value.
				if (m_isPlanFlip) {
					Vector.FindEndPoint(m_planeLocation, offset, m_planeNormal, m_planeLocation);
				} else {
					Vector.FindEndPoint(m_planeLocation, -offset, m_planeNormal, m_planeLocation);
				}
			}

			m_planeRefDirection_1[0] = Axis13[0];
			m_planeRefDirection_1[1] = Axis13[1];
			m_planeRefDirection_1[2] = Axis13[2];
			m_planeRefDirection_2[0] = Axis21[0];
			m_planeRefDirection_2[1] = Axis21[1];
			m_planeRefDirection_2[2] = Axis21[2];

			VectorMath.VectorNormalise(m_planeNormal);
			VectorMath.VectorNormalise(m_planeRefDirection_1);
			VectorMath.VectorNormalise(m_planeRefDirection_2);

			//Free memory
			Axis11 = null;
			Axis12 = null;
			Axis13 = null;
			Axis21 = null;
		}

		/// <summary>
		/// Clears selection and highlighting before refreshing, so the preview is not drawn over
		/// stale picks. It needs the document to be a Document.
		/// </summary>
		private void DoRefresh() {
			if (m_CurntDoc != null) {
				IDocument myDoc = m_CurntDoc as IDocument;
				if (myDoc != null) {
					(myDoc as Document).ClearSelectedEntities();
					(myDoc as Document).ClearHighLightedEntities();
					(m_CurntDoc as IDocument).RefreshDisplay();
				}
			}
		}

		public void RemovePreviewNode() {
			(m_CurntDoc as CADDocumentBase).RemoveNodeFromDisplayList(m_PreviewNode);
		}

		/// <summary>
		/// Both slider handlers read both sliders and pass offset 0, so rotation never moves the
		/// location.
		/// </summary>
		void t1_SliderScroll(object sender, EventArgs e) {
			double FirstAngle = 90 + this.drarinixSectionviewRotaxis1trackBar.Value;
			double SecondAngle = 90 + this.drarinixSectionviewRotaxis2trackBar.Value;
			TransformPlane(0, FirstAngle, SecondAngle);
			if (m_PreviewNode != null) {
				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
			}

			DoRefresh();
		}

		void t2_SliderScroll(object sender, EventArgs e) {
			double FirstAngle = 90 + this.drarinixSectionviewRotaxis1trackBar.Value;
			double SecondAngle = 90 + this.drarinixSectionviewRotaxis2trackBar.Value;
			TransformPlane(0, FirstAngle, SecondAngle);
			if (m_PreviewNode != null) {
				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
			}
			DoRefresh();
		}

		/// <summary>
		/// Toggles the flip and negates the spin increment, so the spin buttons step in the
		/// matching direction. Because m_CurrentPlaneMidOffset already holds the current value
		/// divided by m_ConvFact, the delta here is normally zero, and the flip only reverses the
		/// normal.
		/// </summary>
		private void drarinixFlipCheckButton_Click(object sender, EventArgs e) {
			m_docDisplayUnit = (m_CurntDoc as CADDocumentBase).GetDocumentDisplayUnit();
			m_ConvFact = UnitConvert.GetUnitConversionFactor(m_docDisplayUnit);
			m_isPlanFlip = !m_isPlanFlip;
			double TempVal = (double)(drarinixNumericSpinControl1.ultraNumericEditor1.Value);
			drarinixNumericSpinControl1.Increment = drarinixNumericSpinControl1.Increment * (-1);
			// The same delta rule applies as in drarinixPlaneOffset_ValueChanged. The stored
			// offset is then set to the current value so the next change measures from it.
			if ((TempVal > 0) || (TempVal < 0)) {
				m_CurrentPlaneMidOffset = m_CurrentPlaneMidOffset - (TempVal / m_ConvFact);
			}

			double FirstAngle = 90 + this.drarinixSectionviewRotaxis1trackBar.Value;
			double SecondAngle = 90 + this.drarinixSectionviewRotaxis2trackBar.Value;
			TransformPlane(m_CurrentPlaneMidOffset, FirstAngle, SecondAngle);
			m_CurrentPlaneMidOffset = TempVal / m_ConvFact;
			if (m_PreviewNode != null) {
				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
			}
			DoRefresh();
		}

		/// <summary>
		/// OK and Cancel differ only in the DialogResult they set on the parent form.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e) {
			if (ParentForm != null) {
				ParentForm.DialogResult = DialogResult.OK;
			}
			RemovePreviewNode();
			CloseParentForm();
		}

		private void cancelButton_Click(object sender, EventArgs e) {
			if (ParentForm != null) {
				ParentForm.DialogResult = DialogResult.Cancel;
			}
			RemovePreviewNode();
			CloseParentForm();
		}

		/// <summary>
		/// Captures the screen position of the cursor and the form at the start of a drag on the
		/// header label.
		/// </summary>
		private void m_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				mouseDown = true;
				MouseCurrrnetPos = System.Windows.Forms.Control.MousePosition;
				formPos = this.ParentForm.Location;
			}
		}

		/// <summary>
		/// Moves the parent form by the cursor's offset from the drag start. Example: form at
		/// (10,20), cursor moved by (-15,5). X would be -5, so it is set to 1, and Y keeps 20
		/// rather than becoming 25 because only one axis went negative. The drag origin is not
		/// advanced in that case, so the next move is still measured from the last accepted
		/// position.
		/// </summary>
		private void m_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (mouseDown) {
				MouseNewPos = System.Windows.Forms.Control.MousePosition;
				formNewPos.X = MouseNewPos.X - MouseCurrrnetPos.X + formPos.X;
				formNewPos.Y = MouseNewPos.Y - MouseCurrrnetPos.Y + formPos.Y;
				// Exception will be thrown if we try to set a negative Value to a controls.
				if (formNewPos.X < 0 || formNewPos.Y < 0) {
					if (formNewPos.X < 0) {
						formNewPos.X = 1;
					} else {
						formNewPos.X = formPos.X;
					}
					if (formNewPos.Y < 0) {
						formNewPos.Y = 1;
					} else {
						formNewPos.Y = formPos.Y;
					}
					this.ParentForm.Location = formNewPos;
				} else {// Set it to the control.
					this.ParentForm.Location = formNewPos;
					// Set the sizes for the next round.
					formPos = formNewPos;
					MouseCurrrnetPos = MouseNewPos;
				}
			}
		}

		private void m_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				// The mouse is not down anymore.
				mouseDown = false;
			}
		}

		/// <summary>
		/// Focusing a location field switches picking to faces, edges and vertices so the user can
		/// click a point.
		/// </summary>
		private void locationCtrl_FocusInfoEvent(object sender, object info) {
			if (m_CurntDoc != null) {
				m_CurntDoc.SetPickFilter((int)PICKFILTER.PF_FACE_EDGE_VERTEX);
			}
		}

		private void locationCtrl_InfoValueChangedEvent(object sender, EventArgs e) {
			m_docDisplayUnit = (m_CurntDoc as CADDocumentBase).GetDocumentDisplayUnit();
			m_ConvFact = UnitConvert.GetUnitConversionFactor(m_docDisplayUnit);
			m_planeLocation[0] = Convert.ToDouble(locationCtrl.X_Location) / m_ConvFact;
			m_planeLocation[1] = Convert.ToDouble(locationCtrl.Y_Location) / m_ConvFact;
			m_planeLocation[2] = Convert.ToDouble(locationCtrl.Z_Location) / m_ConvFact;

			bool focused = (sender as DRARINIXEditBox).Focused;
			if (!focused) {
				if (GlUtility.IsGLList((uint)m_NodeId)) {
					GlUtility.DeleteGLList((uint)m_NodeId);
				}
			} else if (m_PreviewNode != null) {
				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
			}
			DoRefresh();
		}

		/// <summary>
		/// Applies the change as a delta. Example with a factor of 1: the stored value is 0 and the
		/// editor becomes 5, so the offset is 0-5 = -5. For XY that lowers z by 5, which is 5 along
		/// the normal (0,0,-1), and the stored value becomes 5. If the editor then goes to 0, the
		/// zero guard leaves the offset at 5, and z returns.
		/// </summary>
		private void drarinixPlaneOffset_ValueChanged(object sender, EventArgs e) {
			m_docDisplayUnit = (m_CurntDoc as CADDocumentBase).GetDocumentDisplayUnit();
			m_ConvFact = UnitConvert.GetUnitConversionFactor(m_docDisplayUnit);

			double TempVal = (double)(drarinixNumericSpinControl1.ultraNumericEditor1.Value);
			if ((TempVal > 0) || (TempVal < 0)) {
				m_CurrentPlaneMidOffset = m_CurrentPlaneMidOffset - (TempVal / m_ConvFact);
			}

			double FirstAngle = 90 + this.drarinixSectionviewRotaxis1trackBar.Value;
			double SecondAngle = 90 + this.drarinixSectionviewRotaxis2trackBar.Value;
			TransformPlane(m_CurrentPlaneMidOffset, FirstAngle, SecondAngle);
			if (m_PreviewNode != null) {
				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
			}
			DoRefresh();
			// Store the new value as the base for the next delta. This happens after
			// TransformPlane has used the delta.
			m_CurrentPlaneMidOffset = TempVal / m_ConvFact;
			// Show the moved location in the location fields.
			locationCtrl.X_Location = (m_planeLocation[0] * m_ConvFact).ToString();
			locationCtrl.Y_Location = (m_planeLocation[1] * m_ConvFact).ToString();
			locationCtrl.Z_Location = (m_planeLocation[2] * m_ConvFact).ToString();
		}

		/// <summary>
		/// Resets every flag, the flip, both sliders and the offset, then sets up the chosen plane.
		/// Index 3 means "Select" when there are four items and the picked name when there are
		/// five. Index 4 exists only with five items and is "Select". The "Select" cases turn the
		/// sliders off and set pick filter 68. Every other case uses 71.
		/// </summary>
		private void sectionPlaneComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			int pikEntityType = 71;
			m_isxyplane = false;
			m_isxzplane = false;
			m_isyzplane = false;
			m_isUserDefPlane = false;
			bool trkbarEnabled = false;
			m_docDisplayUnit = (m_CurntDoc as CADDocumentBase).GetDocumentDisplayUnit();
			m_ConvFact = UnitConvert.GetUnitConversionFactor(m_docDisplayUnit);
			RemovePreviewNode();
			// Undo the increment negation from a flip before m_isPlanFlip is cleared, so the next
			// flip starts from the positive increment.
			if (m_isPlanFlip) {
				drarinixNumericSpinControl1.Increment = drarinixNumericSpinControl1.Increment * -1;
			}
			m_isPlanFlip = false;
			switch (drarinixSectionPlaneComboBox.SelectedIndex) {
				case 0:
					trkbarEnabled = true;
					locationCtrl.ClearData();
					drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [X]";
					drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Y]";

					m_isxyplane = true;
					m_planeNormal[0] = 0;
					m_planeNormal[1] = 0;
					m_planeNormal[2] = -1;

					m_planeRefDirection_1[0] = 1;
					m_planeRefDirection_1[1] = 0; ;
					m_planeRefDirection_1[2] = 0;
					m_planeRefDirection_2[0] = 0;
					m_planeRefDirection_2[1] = 1; ;
					m_planeRefDirection_2[2] = 0;

					m_planeLocation[0] = m_BBoxcent[0];
					m_planeLocation[1] = m_BBoxcent[1];
					m_planeLocation[2] = m_BBoxcent[2];

					locationCtrl.X_Location = (m_planeLocation[0] * m_ConvFact).ToString();
					locationCtrl.Y_Location = (m_planeLocation[1] * m_ConvFact).ToString();
					locationCtrl.Z_Location = (m_planeLocation[2] * m_ConvFact).ToString();
					break;

				case 1:
					trkbarEnabled = true;
					locationCtrl.ClearData();
					drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [Y]";
					drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Z]";
					m_planeNormal[0] = -1;
					m_planeNormal[1] = 0;
					m_planeNormal[2] = 0;

					m_planeRefDirection_1[0] = 0;
					m_planeRefDirection_1[1] = 1;
					m_planeRefDirection_1[2] = 0;
					m_planeRefDirection_2[0] = 0;
					m_planeRefDirection_2[1] = 0;
					m_planeRefDirection_2[2] = 1;

					m_planeLocation[0] = m_BBoxcent[0];
					m_planeLocation[1] = m_BBoxcent[1];
					m_planeLocation[2] = m_BBoxcent[2];

					m_isyzplane = true;

					locationCtrl.X_Location = (m_planeLocation[0] * m_ConvFact).ToString();
					locationCtrl.Y_Location = (m_planeLocation[1] * m_ConvFact).ToString();
					locationCtrl.Z_Location = (m_planeLocation[2] * m_ConvFact).ToString();
					break;

				case 2:
					trkbarEnabled = true;
					locationCtrl.ClearData();
					drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [Z]";
					drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [X]";
					m_planeNormal[0] = 0;
					m_planeNormal[1] = -1;
					m_planeNormal[2] = 0;

					m_planeRefDirection_1[0] = 1;
					m_planeRefDirection_1[1] = 0;
					m_planeRefDirection_1[2] = 0;
					m_planeRefDirection_2[0] = 0;
					m_planeRefDirection_2[1] = 0;
					m_planeRefDirection_2[2] = 1;

					m_planeLocation[0] = m_BBoxcent[0];
					m_planeLocation[1] = m_BBoxcent[1];
					m_planeLocation[2] = m_BBoxcent[2];

					locationCtrl.X_Location = (m_planeLocation[0] * m_ConvFact).ToString();
					locationCtrl.Y_Location = (m_planeLocation[1] * m_ConvFact).ToString();
					locationCtrl.Z_Location = (m_planeLocation[2] * m_ConvFact).ToString();
					m_isxzplane = true;
					break;

				case 3:
					if (drarinixSectionPlaneComboBox.Items.Count == 4) {//Allow user to select Plane As well as planar Face
						locationCtrl.ClearData();
						pikEntityType = 68;
					} else {
						trkbarEnabled = true;
					}

					drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [Reference Dir 1]";
					drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Reference Dir 2]";
					m_isUserDefPlane = true;

					// Reselecting the picked name reads its geometry again with the sliders at
					// zero. SetPlaneLocaInfo receives m_planeLocation itself, and because the
					// combo no longer shows "Select", it keeps that location.
					if (m_PsPlaneEnty != null) {
						drarinixSectionviewRotaxis1trackBar.Value = 0;
						drarinixSectionviewRotaxis2trackBar.Value = 0;
						ReadPlaneInfoFromPickEnt(m_PsPlaneEnty);
						SetPlaneLocaInfo(m_PsPlaneEnty, m_planeLocation);
					}

					break;

				case 4:
					m_isUserDefPlane = true;
					pikEntityType = 68;

					trkbarEnabled = false;

					locationCtrl.ClearData();
					break;
			}

			EnableControls(trkbarEnabled);
			if (m_CurntDoc != null) {
				m_CurntDoc.SetPickFilter(pikEntityType);
			}
			drarinixSectionviewRotaxis1trackBar.Value = 0;
			drarinixSectionviewRotaxis2trackBar.Value = 0;
			m_CurrentPlaneMidOffset = 0;
			double offsetVal = 0;
			drarinixNumericSpinControl1.ultraNumericEditor1.Value = offsetVal;

			// The preview is added back only when the controls are enabled, so the "Select" states
			// draw nothing until a pick is made.
			if ((m_PreviewNode != null) && m_NeedToDrawPlane) {
				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
				(m_CurntDoc as CADDocumentBase).AddNodeToDisplayList(m_PreviewNode);
			}
			DoRefresh();
		}

		/// <summary>
		/// Clearing the location fields returns to the XY plane at the bounding-box centre and
		/// drops any picked name from the list. If the combo is not already at index 0, setting it
		/// there runs the combo handler, which performs the full reset and redraw.
		/// </summary>
		private void locationCtrl_LocationCtrlOnDataClearEvent(object sender) {
			if (GlUtility.IsGLList((uint)m_NodeId)) {
				GlUtility.DeleteGLList((uint)m_NodeId);
			}

			EnableControls(true);
			drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [X]";
			drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Y]";

			m_isxyplane = true;
			m_planeNormal[0] = 0;
			m_planeNormal[1] = 0;
			m_planeNormal[2] = -1;

			m_planeRefDirection_1[0] = 1;
			m_planeRefDirection_1[1] = 0; ;
			m_planeRefDirection_1[2] = 0;
			m_planeRefDirection_2[0] = 0;
			m_planeRefDirection_2[1] = 1; ;
			m_planeRefDirection_2[2] = 0;

			m_planeLocation[0] = m_BBoxcent[0];
			m_planeLocation[1] = m_BBoxcent[1];
			m_planeLocation[2] = m_BBoxcent[2];

			locationCtrl.X_Location = (m_planeLocation[0] * m_ConvFact).ToString();
			locationCtrl.Y_Location = (m_planeLocation[1] * m_ConvFact).ToString();
			locationCtrl.Z_Location = (m_planeLocation[2] * m_ConvFact).ToString();

			if (drarinixSectionPlaneComboBox.Items.Count == 5) {
				drarinixSectionPlaneComboBox.Items.RemoveAt(3);
			}

			if ((m_PreviewNode != null) && drarinixSectionPlaneComboBox.SelectedIndex == 0) {
				m_PreviewNode.SetPreviewPlaneData(m_planeLocation, m_planeNormal, m_planeRefDirection_1);
			} else {
				drarinixSectionPlaneComboBox.SelectedIndex = 0;
			}

			DoRefresh();
		}

		#region Dispose
		/// <summary>
		/// The preview node is taken off the document's display list only if a document was ever
		/// bound.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (m_CurntDoc != null) {
				RemovePreviewNode();
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXPlaneCtrl));
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.backgroundGroupbox = new Infragistics.Win.Misc.UltraGroupBox();
			this.offsetDistGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
			this.drarinixNumericSpinControl1 = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
			this.insertToGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
			this.drarinixSectionPlaneComboBox = new System.Windows.Forms.ComboBox();
			this.drarinixFlipCheckButton = new DRARINIX.LorlaLio.DRARINIXButton();
			this.locationCtrl = new TalviNix.CCECADControls.DRARINIXLocationCtrl();
			this.drarinixSectionviewRotaxis1trackBar = new DRARINIX.LorlaLio.DRARINIXSliderWithEdit();
			this.drarinixSectionviewRotaxis2trackBar = new DRARINIX.LorlaLio.DRARINIXSliderWithEdit();
			this.Ok = new Infragistics.Win.Misc.UltraButton();
			this.Cancel = new Infragistics.Win.Misc.UltraButton();
			this.popupHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
			this.okButton = new DRARINIX.LorlaLio.DRARINIXButton();
			this.panelContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.backgroundGroupbox)).BeginInit();
			this.backgroundGroupbox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.offsetDistGroupBox)).BeginInit();
			this.offsetDistGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).BeginInit();
			this.insertToGroupBox.SuspendLayout();
			this.popupHeaderLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContainer
			// 
			this.panelContainer.BackColor = System.Drawing.Color.Transparent;
			this.panelContainer.Controls.Add(this.backgroundGroupbox);
			this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContainer.Location = new System.Drawing.Point(0, 19);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(221, 170);
			this.panelContainer.TabIndex = 114;
			// 
			// backgroundGroupbox
			// 
			this.backgroundGroupbox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
			appearance.BackColor = System.Drawing.Color.White;
			appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			appearance.BackGradientStyle = Infragistics.Win.GradientStyle.DiagonalRight;
			this.backgroundGroupbox.ContentAreaAppearance = appearance;
			this.backgroundGroupbox.Controls.Add(this.offsetDistGroupBox);
			this.backgroundGroupbox.Controls.Add(this.insertToGroupBox);
			this.backgroundGroupbox.Controls.Add(this.locationCtrl);
			this.backgroundGroupbox.Controls.Add(this.drarinixSectionviewRotaxis2trackBar);
			this.backgroundGroupbox.Controls.Add(this.drarinixSectionviewRotaxis1trackBar);
			this.backgroundGroupbox.Controls.Add(this.Ok);
			this.backgroundGroupbox.Controls.Add(this.Cancel);
			this.backgroundGroupbox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.backgroundGroupbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundGroupbox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance2.FontData.BoldAsString = "True";
			this.backgroundGroupbox.HeaderAppearance = appearance2;
			this.backgroundGroupbox.Location = new System.Drawing.Point(0, 0);
			this.backgroundGroupbox.Name = "backgroundGroupbox";
			this.backgroundGroupbox.Size = new System.Drawing.Size(221, 170);
			this.backgroundGroupbox.TabIndex = 0;
			this.backgroundGroupbox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// offsetDistGroupBox
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.BackColor2 = System.Drawing.Color.Transparent;
			this.offsetDistGroupBox.Appearance = appearance3;
			appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
			appearance4.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
			this.offsetDistGroupBox.ContentAreaAppearance = appearance4;
			this.offsetDistGroupBox.Controls.Add(this.drarinixNumericSpinControl1);
			this.offsetDistGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.offsetDistGroupBox.Location = new System.Drawing.Point(115, 0);
			this.offsetDistGroupBox.Name = "offsetDistGroupBox";
			this.offsetDistGroupBox.Size = new System.Drawing.Size(104, 41);
			this.offsetDistGroupBox.TabIndex = 1;
			this.offsetDistGroupBox.Text = "Offset Distance";
			// 
			// drarinixNumericSpinControl1
			// 
			this.drarinixNumericSpinControl1.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Radian;
			this.drarinixNumericSpinControl1.AutoSize = true;
			this.drarinixNumericSpinControl1.BackColor = System.Drawing.Color.Transparent;
			this.drarinixNumericSpinControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drarinixNumericSpinControl1.Increment = 0.1D;
			this.drarinixNumericSpinControl1.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
			this.drarinixNumericSpinControl1.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Meter;
			this.drarinixNumericSpinControl1.Location = new System.Drawing.Point(5, 15);
			this.drarinixNumericSpinControl1.Margin = new System.Windows.Forms.Padding(4);
			this.drarinixNumericSpinControl1.MaxValue = 2147483647;
			this.drarinixNumericSpinControl1.MinValue = -2147483648;
			this.drarinixNumericSpinControl1.Name = "drarinixNumericSpinControl1";
			this.drarinixNumericSpinControl1.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.drarinixNumericSpinControl1.PrecessionValue = 3;
			this.drarinixNumericSpinControl1.Size = new System.Drawing.Size(94, 23);
			this.drarinixNumericSpinControl1.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Never;
			this.drarinixNumericSpinControl1.TabIndex = 0;
			this.drarinixNumericSpinControl1.UnitType = DRARINIX.LorlaLio.UnitType.Length;
			this.drarinixNumericSpinControl1.Value = 0;
			// 
			// insertToGroupBox
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			appearance5.BackColor2 = System.Drawing.Color.Transparent;
			this.insertToGroupBox.Appearance = appearance5;
			appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
			appearance6.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
			this.insertToGroupBox.ContentAreaAppearance = appearance6;
			this.insertToGroupBox.Controls.Add(this.drarinixSectionPlaneComboBox);
			this.insertToGroupBox.Controls.Add(this.drarinixFlipCheckButton);
			this.insertToGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.insertToGroupBox.Location = new System.Drawing.Point(2, 0);
			this.insertToGroupBox.Name = "insertToGroupBox";
			this.insertToGroupBox.Size = new System.Drawing.Size(111, 41);
			this.insertToGroupBox.TabIndex = 0;
			this.insertToGroupBox.Text = "Select Plane";
			// 
			// drarinixSectionPlaneComboBox
			// 
			this.drarinixSectionPlaneComboBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
			this.drarinixSectionPlaneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drarinixSectionPlaneComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.drarinixSectionPlaneComboBox.FormattingEnabled = true;
			this.drarinixSectionPlaneComboBox.Items.AddRange(new object[] {
            "XY-Plane",
            "YZ-Plane",
            "ZX-Plane",
            "Select"});
			this.drarinixSectionPlaneComboBox.Location = new System.Drawing.Point(5, 15);
			this.drarinixSectionPlaneComboBox.Name = "drarinixSectionPlaneComboBox";
			this.drarinixSectionPlaneComboBox.Size = new System.Drawing.Size(75, 22);
			this.drarinixSectionPlaneComboBox.TabIndex = 0;
			this.drarinixSectionPlaneComboBox.SelectedIndexChanged += new System.EventHandler(this.sectionPlaneComboBox_SelectedIndexChanged);
			// 
			// drarinixFlipCheckButton
			// 
			appearance7.BackColor = System.Drawing.Color.LightGray;
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
			appearance7.BorderColor = System.Drawing.Color.Silver;
			appearance7.Image = ((object)(resources.GetObject("appearance6.Image")));
			appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
			appearance7.TextVAlignAsString = "Middle";
			this.drarinixFlipCheckButton.Appearance = appearance7;
			this.drarinixFlipCheckButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.drarinixFlipCheckButton.Location = new System.Drawing.Point(83, 15);
			this.drarinixFlipCheckButton.Name = "drarinixFlipCheckButton";
			this.drarinixFlipCheckButton.ShowFocusRect = false;
			this.drarinixFlipCheckButton.ShowOutline = false;
			this.drarinixFlipCheckButton.Size = new System.Drawing.Size(23, 21);
			this.drarinixFlipCheckButton.TabIndex = 1;
			this.drarinixFlipCheckButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.drarinixFlipCheckButton.Click += new System.EventHandler(this.drarinixFlipCheckButton_Click);
			// 
			// locationCtrl
			// 
			this.locationCtrl.AutoSize = true;
			this.locationCtrl.BackColor = System.Drawing.Color.Transparent;
			this.locationCtrl.Label_Text = "Plane Location";
			this.locationCtrl.Location = new System.Drawing.Point(2, 39);
			this.locationCtrl.Name = "locationCtrl";
			this.locationCtrl.NextFocusControl = this.drarinixSectionviewRotaxis1trackBar;
			this.locationCtrl.Size = new System.Drawing.Size(216, 42);
			this.locationCtrl.TabIndex = 2;
			this.locationCtrl.InfoValueChangedEvent += new System.EventHandler(this.locationCtrl_InfoValueChangedEvent);
			this.locationCtrl.LocationCtrlOnDataClearEvent += new TalviNix.CCECADControls.DRARINIXLocationCtrl.LocationCtrlDataCleared(this.locationCtrl_LocationCtrlOnDataClearEvent);
			this.locationCtrl.FocusInfoEvent += new TalviNix.CCECADControls.DRARINIXLocationCtrl.FocusInfoEventHandler(this.locationCtrl_FocusInfoEvent);
			// 
			// drarinixSectionviewRotaxis1trackBar
			// 
			this.drarinixSectionviewRotaxis1trackBar.AutoSize = true;
			this.drarinixSectionviewRotaxis1trackBar.BackColor = System.Drawing.Color.Transparent;
			this.drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [X]";
			this.drarinixSectionviewRotaxis1trackBar.Location = new System.Drawing.Point(2, 81);
			this.drarinixSectionviewRotaxis1trackBar.Maximum = 90;
			this.drarinixSectionviewRotaxis1trackBar.Minimum = -90;
			this.drarinixSectionviewRotaxis1trackBar.Name = "drarinixSectionviewRotaxis1trackBar";
			this.drarinixSectionviewRotaxis1trackBar.Size = new System.Drawing.Size(217, 42);
			this.drarinixSectionviewRotaxis1trackBar.TabIndex = 3;
			this.drarinixSectionviewRotaxis1trackBar.Value = 0;
			this.drarinixSectionviewRotaxis1trackBar.SliderScroll += new System.EventHandler(this.t1_SliderScroll);
			// 
			// drarinixSectionviewRotaxis2trackBar
			// 
			this.drarinixSectionviewRotaxis2trackBar.AutoSize = true;
			this.drarinixSectionviewRotaxis2trackBar.BackColor = System.Drawing.Color.Transparent;
			this.drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Y]";
			this.drarinixSectionviewRotaxis2trackBar.Location = new System.Drawing.Point(2, 124);
			this.drarinixSectionviewRotaxis2trackBar.Maximum = 90;
			this.drarinixSectionviewRotaxis2trackBar.Minimum = -90;
			this.drarinixSectionviewRotaxis2trackBar.Name = "drarinixSectionviewRotaxis2trackBar";
			this.drarinixSectionviewRotaxis2trackBar.Size = new System.Drawing.Size(217, 42);
			this.drarinixSectionviewRotaxis2trackBar.TabIndex = 4;
			this.drarinixSectionviewRotaxis2trackBar.Value = 0;
			this.drarinixSectionviewRotaxis2trackBar.SliderScroll += new System.EventHandler(this.t2_SliderScroll);
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(-9896, 1);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(14, 17);
			this.Ok.TabIndex = 0;
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(-7666, 2);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(14, 17);
			this.Cancel.TabIndex = 1;
			this.Cancel.Visible = false;
			// 
			// popupHeaderLabel
			// 
			appearance8.BackColor = System.Drawing.Color.LightGray;
			appearance8.BackColor2 = System.Drawing.Color.Gainsboro;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
			appearance8.TextHAlignAsString = "Left";
			appearance8.TextVAlignAsString = "Middle";
			this.popupHeaderLabel.Appearance = appearance8;
			this.popupHeaderLabel.Controls.Add(this.cancelButton);
			this.popupHeaderLabel.Controls.Add(this.okButton);
			this.popupHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.popupHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.popupHeaderLabel.Location = new System.Drawing.Point(0, 0);
			this.popupHeaderLabel.Name = "popupHeaderLabel";
			this.popupHeaderLabel.Size = new System.Drawing.Size(221, 19);
			this.popupHeaderLabel.TabIndex = 115;
			this.popupHeaderLabel.Text = "Select Plane";
			this.popupHeaderLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_MouseMove);
			this.popupHeaderLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_MouseDown);
			this.popupHeaderLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_MouseUp);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance9.BackColor = System.Drawing.Color.Transparent;
			appearance9.BorderColor = System.Drawing.Color.Transparent;
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			this.cancelButton.Appearance = appearance9;
			this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007;
			appearance10.BorderColor = System.Drawing.Color.Transparent;
			this.cancelButton.HotTrackAppearance = appearance10;
			this.cancelButton.Location = new System.Drawing.Point(205, 1);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.ShowFocusRect = false;
			this.cancelButton.ShowOutline = false;
			this.cancelButton.Size = new System.Drawing.Size(16, 16);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.TabStop = false;
			this.cancelButton.UseAppStyling = false;
			this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.BorderColor = System.Drawing.Color.Transparent;
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance11.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.okButton.Appearance = appearance11;
			this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007;
			appearance12.BorderColor = System.Drawing.Color.Transparent;
			this.okButton.HotTrackAppearance = appearance12;
			this.okButton.ImageSize = new System.Drawing.Size(12, 12);
			this.okButton.Location = new System.Drawing.Point(185, 1);
			this.okButton.Name = "okButton";
			this.okButton.ShowFocusRect = false;
			this.okButton.ShowOutline = false;
			this.okButton.Size = new System.Drawing.Size(16, 16);
			this.okButton.TabIndex = 0;
			this.okButton.TabStop = false;
			this.okButton.UseAppStyling = false;
			this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.okButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// DRARINIXPlaneCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.popupHeaderLabel);
			this.Name = "DRARINIXPlaneCtrl";
			this.Size = new System.Drawing.Size(221, 189);
			this.panelContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.backgroundGroupbox)).EndInit();
			this.backgroundGroupbox.ResumeLayout(false);
			this.backgroundGroupbox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.offsetDistGroupBox)).EndInit();
			this.offsetDistGroupBox.ResumeLayout(false);
			this.offsetDistGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).EndInit();
			this.insertToGroupBox.ResumeLayout(false);
			this.popupHeaderLabel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		public DRARINIX.LorlaLio.DRARINIXButton cancelButton;
		private System.Windows.Forms.Panel panelContainer;
		public Infragistics.Win.Misc.UltraGroupBox backgroundGroupbox;
		/// <summary>
		/// Designer sets both sliders to the range -90 to 90, starting at 0.
		/// </summary>
		private DRARINIX.LorlaLio.DRARINIXSliderWithEdit drarinixSectionviewRotaxis2trackBar;
		private DRARINIX.LorlaLio.DRARINIXSliderWithEdit drarinixSectionviewRotaxis1trackBar;
		private DRARINIX.LorlaLio.DRARINIXGroupBox offsetDistGroupBox;
		/// <summary>
		/// Offset editor. Its ValueChanged is wired in InitializePlaneCtrl, not in the designer.
		/// </summary>
		private DRARINIX.LorlaLio.DRARINIXNumericSpinControl drarinixNumericSpinControl1;
		private DRARINIX.LorlaLio.DRARINIXGroupBox insertToGroupBox;
		private DRARINIX.LorlaLio.DRARINIXButton drarinixFlipCheckButton;
		/// <summary>
		/// Ok and Cancel have no click handlers here. The header's okButton and cancelButton close
		/// the dialog.
		/// </summary>
		public Infragistics.Win.Misc.UltraButton Ok;
		public Infragistics.Win.Misc.UltraButton Cancel;
		private DRARINIX.LorlaLio.DRARINIXLabel popupHeaderLabel;
		public DRARINIX.LorlaLio.DRARINIXButton okButton;
		/// <summary>
		/// Designer fills this with XY-Plane, YZ-Plane, ZX-Plane and Select. The handlers depend on
		/// those positions and on "Select" being the last item.
		/// </summary>
		private System.Windows.Forms.ComboBox drarinixSectionPlaneComboBox;
		/// <summary>
		/// Raises value-changed, data-cleared and focus events that keep m_planeLocation and the
		/// pick filter in step with the fields.
		/// </summary>
		private DRARINIXLocationCtrl locationCtrl;
	}
}
