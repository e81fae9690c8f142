/*
 * Turns mouse drags on the move/rotate manipulator into translation distances or rotation angles
 * and sets up and resets the panel that edits them. MoveCompArrowPickData runs when an arrow is
 * picked and stores the drag start state in fields: the 2D and 3D start points, pixel-to-model
 * ratios, the screen axes and projNormal. pickObj_eventpickMouseMove reads that state on each
 * move, advances the start points and passes the result to SetInSpecDirUIValuesfromViewer or
 * SetAboutCSysUIValuesfromViewer. PickedEntityValidate filters picks by m_ControlFocusInfo.
 * Initialize wires units, ranges and handlers, then selects the default sub-option through
 * SetSubOption.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.CADDocuments;
using UnifiedInterop;
using DRARINIX.DisplayUtility;
using DRARINIX.MelveTor;
using DRARINIX.OpenGL;
using Infragistics.Win;
using System.Collections.Generic;
using DRARINIX.Drivers;
using System.Web;
using System.Security.Policy;
using DRARINIX.LorlaLio;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.CybeLor;
using DRARINIX.DisplayComponent;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.TalviNix
{
    public partial class WPFMoveComponent : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {

        /// <summary>
        /// Captures the drag start state for an arrow pick. The mode flags isInAboutCSys and
        /// isInSpecDirection choose which axis projNormal follows, so they must be set before this
        /// runs.
        /// </summary>
        private void MoveCompArrowPickData(double[] MousePicked2dPoint, double[] MousePicked3dPoint)
        {
            //Hightlight
            if (isInAboutCSys == true)
                GetSubOptionType();
            else
                GetSubOptionType_InSpecifiedDirection();

            startPoint_3D = MousePicked3dPoint;

            // Builds a left-button pick from the 2D mouse point, with an empty entity list and a
            // zero 3D point, so the pick helpers below can resolve the 3D point under the cursor.
            PickEventArgs e = new PickEventArgs(MouseButtons.Left, new ArrayList(), new double[3], MousePicked2dPoint);
            // Core-profile display controls resolve picks through a separate path from
            // immediate-mode controls. The same split is used again in the mouse-move handler.
            if (m_dispCtrl is Cad3DCoreProfileGLControl || m_dispCtrl is CoreProfileGLControl)
            {
                startPoint_3D = PickEntityCoreProfileMode(e);

            }
            else
            {
                startPoint_3D = PickEntityForImmediateMode(e);

            }
            // The resolved start point is also kept in picked3Dpt. startPoint_3D is moved forward
            // on every rotation drag step, while picked3Dpt keeps the original pick.
            picked3Dpt = startPoint_3D;
            startPoint_2D = MousePicked2dPoint;

            int sign = -1;
            int[] viewport = new int[4];
            gl.GetIntegerv(gl.VIEWPORT, viewport);
            // Converts one screen pixel into view units. The full viewport width spans 2 * clipX,
            // and the sign flips direction. For example, a width of 800 and clipX = 10 give -1 /
            // 800 * 2 * 10 = -0.025 per pixel. yRatio works the same way with the height and
            // clipY.
            xRatio = sign * 1 / (double)viewport[2] * 2 * m_dispCtrl.CurrentViewPortData.clipX;
            yRatio = sign * 1 / (double)viewport[3] * 2 * m_dispCtrl.CurrentViewPortData.clipY;

            // Fills screenX, screenY and screenZ from the current view transformation. screenX and
            // screenY serve below as the on-screen x and y directions in model space.
            GlUtility.GetCurrentTransformation(ref screenX, ref screenY, ref screenZ);

            // projNormal is the drag axis as seen on screen. Its x and y are the axis dotted with
            // screenX and screenY. For example, screenX = (1,0,0), screenY = (0,0.6,0.8) and an
            // axis of (0,0.8,0.6) give (0, 0.96). After normalizing this becomes (0,1), so only
            // vertical mouse motion moves along that axis.
            projNormal = new double[3];

            //Set ProjNormal according to normal directions 	   
            if (isInSpecDirection == true)
            {
                projNormal[0] = VectorMath.VectorDot(screenX, m_CompMovePlaneInfo.m_PlaneNormal);
                projNormal[1] = VectorMath.VectorDot(screenY, m_CompMovePlaneInfo.m_PlaneNormal);
            }
            else if (isInAboutCSys == true)
            {
                if (Dir == MoveCompPlane.ArrowDir.NOR)
                {
                    projNormal[0] = VectorMath.VectorDot(screenX, m_CompMovePlaneInfo.m_PlaneNormal);
                    projNormal[1] = VectorMath.VectorDot(screenY, m_CompMovePlaneInfo.m_PlaneNormal);
                    // m_CSysNorDir records the model-space axis chosen for the picked arrow. In
                    // this branch it is the plane normal.
                    m_CSysNorDir = m_CompMovePlaneInfo.m_PlaneNormal;
                }
                else if (Dir == MoveCompPlane.ArrowDir.YUP)
                {
                    // For the YUP arrow the axis is the cross product of the clip-face reference
                    // direction and the plane normal. This gives a direction perpendicular to
                    // both.
                    double[] tmpPlnNor = m_CompMovePlaneInfo.m_PlaneNormal;
                    //Ref Dir is ClipPlaneXdir
                    double[] normal = VectorMath.VectorCross(m_CompMovePlaneInfo.m_ClipFaceRefDir, tmpPlnNor);
                    projNormal[0] = VectorMath.VectorDot(screenX, normal);
                    projNormal[1] = VectorMath.VectorDot(screenY, normal);
                    m_CSysNorDir = normal;
                }
                else if (Dir == MoveCompPlane.ArrowDir.XUP)
                {
                    projNormal[0] = VectorMath.VectorDot(screenX, m_CompMovePlaneInfo.m_ClipFaceRefDir);
                    projNormal[1] = VectorMath.VectorDot(screenY, m_CompMovePlaneInfo.m_ClipFaceRefDir);
                    m_CSysNorDir = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                }

            }
            // The z term is zeroed so that only the on-screen part of the axis remains.
            // Normalizing then turns projNormal into a unit direction in screen space.
            projNormal[2] = 0.0;
            Vector.Normalize(ref projNormal);
        }
        /// <summary>
        /// Filters the pick list in place according to which control has focus. Each entry is a
        /// Pair whose First is an entity type and whose Second is the tree node.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            ArrayList pickEntities = new ArrayList();
            for (Int32 i = 0; i < pickedents.Count; i++)
            {
                System.Web.UI.Pair perPair = (System.Web.UI.Pair)pickedents[i];
                Int32 enType = Convert.ToInt32(perPair.First);
                DRARINIXTreeNode entNode = perPair.Second as DRARINIXTreeNode;
                // Component-name combo boxes accept point or vector items, tessellated points or
                // vectors, and C-Sys or model nodes. Coordinate pick controls accept only C-Sys
                // nodes. The specified-direction control accepts model nodes that are PMI items of
                // the ESVIEW subtype and hands every other node to the direction control's own
                // validation.
                switch (m_ControlFocusInfo)
                {
                    case ControlFocusInfo.BetweenTwoCoordCompNameComboBox:
                    case ControlFocusInfo.AboutCoordCompNameComboBox:
                    case ControlFocusInfo.InSpecifiedDirectionComboBox:
                        {
                            NODETYPE nodeType = entNode.GetNodeType();
                            if (nodeType == NODETYPE.ITEM_NODE)
                            {
                                // An item node reports its subtype directly. A tessellation node
                                // is checked through its original data object, and it is skipped
                                // when that object is not a TesselationItemObject.
                                ESDATASUBTYPE esType = ((EntityItemNode)entNode).GetEsDataSubtype();
                                if (esType == ESDATASUBTYPE.POINT || esType == ESDATASUBTYPE.VECTOR)
                                    pickEntities.Add(pickedents[i]);
                            }
                            else if (nodeType == NODETYPE.TESSELLATION_NODE)
                            {
                                TesselationItemObject tessItemObject = ((TesselationItemNode)entNode).OriginalDataObject as TesselationItemObject;
                                if (tessItemObject != null)
                                {
                                    ESDATASUBTYPE esDataSubType = tessItemObject.GetEsDataSubtype();
                                    if (esDataSubType == ESDATASUBTYPE.POINT || esDataSubType == ESDATASUBTYPE.VECTOR)
                                        pickEntities.Add(pickedents[i]);
                                }
                            }
                            else if (nodeType == NODETYPE.CSYS_NODE || nodeType == NODETYPE.MODEL_NODE)
                                pickEntities.Add(pickedents[i]);

                            break;
                        }
                    case ControlFocusInfo.SourceCoordinateCtrl:
                    case ControlFocusInfo.DestinationCoordCtrl:
                    case ControlFocusInfo.AboutCSysCoordinateCtrl:
                        {
                            if (entNode.GetNodeType() == NODETYPE.CSYS_NODE)
                                pickEntities.Add(pickedents[i]);
                            break;
                        }
                    case ControlFocusInfo.InSpecifiedDirectionControl:
                        {
                            if (entNode.GetNodeType() == NODETYPE.MODEL_NODE)
                            {
                                //Add code to accept only pmi node.
                                PMIItemNode pmiNode = entNode as PMIItemNode;
                                if (pmiNode != null)
                                {
                                    ESDATASUBTYPE type = pmiNode.GetEsDataSubType();
                                    if (type == ESDATASUBTYPE.ESVIEW)
                                        pickEntities.Add(pickedents[i]);
                                }
                            }
                            else
                                MoveCompSpecDirDirectionCtrl.PickValidate(ref pickedents);
                            break;
                        }
                }
            }

            // The filtered result replaces the list only for these six focus states. For
            // InSpecifiedDirectionControl the list is left as the direction control's validation
            // made it, and for any other focus value the list is returned untouched.
            if (m_ControlFocusInfo == ControlFocusInfo.BetweenTwoCoordCompNameComboBox ||
                m_ControlFocusInfo == ControlFocusInfo.AboutCoordCompNameComboBox ||
                m_ControlFocusInfo == ControlFocusInfo.InSpecifiedDirectionComboBox ||
                m_ControlFocusInfo == ControlFocusInfo.SourceCoordinateCtrl ||
                m_ControlFocusInfo == ControlFocusInfo.DestinationCoordCtrl ||
                m_ControlFocusInfo == ControlFocusInfo.AboutCSysCoordinateCtrl)
            {
                pickedents.Clear();
                // The clone is added rather than pickEntities itself, so pickedents keeps its own
                // entries.
                pickedents.AddRange(pickEntities.Clone() as ICollection);
            }

            // After validation, any GL display list held by the feature display node is deleted.
            if (m_featureDisplayNode != null)
            {
                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
        }

        /// <summary>
        /// Returns true only when a drag step produced a new value for the UI. It needs a
        /// left-button drag, a stored startPoint_2D and an arrow that has already been picked.
        /// </summary>
        private Boolean pickObj_eventpickMouseMove(PickEventArgs e)
        {
            if (startPoint_2D == null || e.Button != MouseButtons.Left)
                return false;
            double[] mousePoint = new double[3];

            if (e.Button == MouseButtons.Left && isArrowPicked == true)
            {
                // The current sub-option is read again on each move. Translation types take the
                // linear path below, and every other type is handled as a rotation.
                var tmpSubOption = (isInAboutCSys == true) ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
                switch (tmpSubOption)
                {
                    case TRANSFORMTYPE.Translation:
                    case TRANSFORMTYPE.SpecifiedDir_Translation:
                        {
                            ConvFactor = CADDocument.GetDisplayConverFactor();
                            // This is the pixel delta since the last event. startPoint_2D is moved
                            // to the current point right away, so each event applies only the
                            // increment and the movements add up.
                            double[] mPoints = new double[3] { e.Mouse2DPoint[0] - startPoint_2D[0], e.Mouse2DPoint[1] - startPoint_2D[1], e.Mouse2DPoint[2] - startPoint_2D[2] };
                            startPoint_2D = e.Mouse2DPoint;
                            // Only the part of the drag that runs along the axis's on-screen
                            // direction counts. For example, a 10-pixel move at 90 degrees to
                            // projNormal produces dist = 0 and no movement.
                            double dist = VectorMath.VectorDot(mPoints, projNormal);

                            // Scales the on-axis drag into model space along the screen x and y
                            // directions, using the ratios from the arrow pick and the display
                            // conversion factor.
                            double xDist = projNormal[0] * (dist * xRatio * ConvFactor);
                            double yDist = projNormal[1] * (dist * yRatio * ConvFactor);

                            double[] xVect = new double[] { xDist * screenX[0], xDist * screenX[1], xDist * screenX[2] };
                            double[] yVect = new double[] { yDist * screenY[0], yDist * screenY[1], yDist * screenY[2] };

                            double[] translationCompVect = VectorMath.VectorAdd(xVect, yVect);

                            double vectMag = VectorMath.VectorMagnitude(translationCompVect);
                            Vector.Normalize(ref translationCompVect);

                            double[] arrowNormal = new double[3];
                            GetDraggerArrowNormal(ref arrowNormal);

                            // cosTheta compares the 3D arrow direction with the on-screen movement
                            // direction. Dividing the movement's length by it gives the distance
                            // along the arrow whose projection matches the drag. For example, a
                            // length of 0.25 and cosTheta = -0.5 give dS = -0.5.
                            double cosTheta = VectorMath.VectorDot(arrowNormal, translationCompVect);

                            // When cosTheta is near zero the arrow points almost into the screen,
                            // and the division would grow without bound, so the step is ignored.
                            if ((cosTheta < 0.0000001 && cosTheta > -0.0000001))
                                return false;
                            double dS = vectMag / cosTheta;

                            // The same dS feeds whichever mode is active. When neither flag is
                            // true the value is computed but not applied, yet true is still
                            // returned.
                            if (isInSpecDirection == true)
                            {
                                SetInSpecDirUIValuesfromViewer(dS);
                            }
                            else if (isInAboutCSys == true)
                            {
                                SetAboutCSysUIValuesfromViewer(dS);
                            }
                            return true;
                        }
                    default:
                        {
                            double[] locTmp = new double[3];
                            double[] proj_vEnd = new double[3];
                            double[] proj_v0 = new double[3];
                            double[] swXform = new double[3];
                            double[] swXformPerp = new double[3];
                            // Rotation path. The current screen transformation defines the
                            // screen-z direction along which the 3D points are projected onto the
                            // rotation plane.
                            m_dispCtrl.GetCurrentTransformation(ref swXform, ref swXformPerp, ref locTmp);
                            ScreenTransforms transformSW = new ScreenTransforms(swXform, swXformPerp, locTmp);

                            double[] circleCenterPoint = m_CompMovePlaneInfo.m_CircleCenter;

                            // The rotation plane normal depends on the arrow that was picked. For
                            // an arrow direction other than these it stays a zero vector.
                            double[] planeNormal = new double[3];
                            if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.NOR ||
                                m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.Z_AXIS_ABOUT_CSYS_ARROW)
                            {
                                planeNormal = m_CompMovePlaneInfo.m_PlaneNormal;
                            }
                            else if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.YUP)
                            {
                                planeNormal = Vector.Cross(m_CompMovePlaneInfo.m_PlaneNormal, m_CompMovePlaneInfo.m_ClipFaceRefDir);
                            }
                            else if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.XUP)
                            {
                                planeNormal = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                            }

                            // assign x-axis appropriately
                            double[] proj_startVect = GetProjectedPointAlongScreenZ(startPoint_3D, circleCenterPoint, planeNormal, transformSW);

                            if (m_dispCtrl is Cad3DCoreProfileGLControl || m_dispCtrl is CoreProfileGLControl)
                            {
                                mousePoint = PickEntityCoreProfileMode(e);

                            }
                            else
                            {
                                mousePoint = PickEntityForImmediateMode(e);

                            }

                            double[] proj_endVect = GetProjectedPointAlongScreenZ(mousePoint, circleCenterPoint, planeNormal, transformSW);

                            for (int i = 0; i < 3; i++)
                            {
                                proj_v0[i] = proj_startVect[i] - circleCenterPoint[i];
                                proj_vEnd[i] = proj_endVect[i] - circleCenterPoint[i];
                            }

                            // check if the vectors are empty
                            if (proj_v0[0] == 0.0 && proj_v0[1] == 0.0 && proj_v0[2] == 0.0)
                            {
                                startPoint_3D = mousePoint;
                                return false;
                            }

                            Vector.Normalize(ref proj_v0);
                            Vector.Normalize(ref proj_vEnd);

                            EsUnitVector vOne = new EsUnitVector(proj_v0);
                            EsUnitVector vEnd = new EsUnitVector(proj_vEnd);
                            EsUnitVector normalToPlane = new EsUnitVector(planeNormal);

                            double angleResult = 0.0;
                            // Computes the angle between the normalized start and end directions
                            // about the plane normal.
                            MathUtility.EsAngleBetweenUnitVectors(vOne, vEnd, normalToPlane, ref angleResult, true);

                            // Moving the start point forward makes each event produce only the
                            // angle since the last event, like the linear path.
                            startPoint_3D = mousePoint;

                            // The measured angle is negated before display, and RotationY negates
                            // it again. Y rotations therefore use the raw measured sign. All
                            // values are scaled by the angular display conversion factor.
                            double angle = -angleResult;

                            if (tmpSubOption == TRANSFORMTYPE.SpecifiedDir_Rotation)
                            {
                                SetInSpecDirUIValuesfromViewer(angle * CADDocument.GetAngularDisplayConverFactor());
                            }
                            else if (tmpSubOption == TRANSFORMTYPE.RotationZ || tmpSubOption == TRANSFORMTYPE.RotationX)
                            {
                                SetAboutCSysUIValuesfromViewer(angle * CADDocument.GetAngularDisplayConverFactor());
                            }
                            else if (tmpSubOption == TRANSFORMTYPE.RotationY)
                            {
                                SetAboutCSysUIValuesfromViewer(-angle * CADDocument.GetAngularDisplayConverFactor());
                            }
                            return true;
                        }
                }
            }
            return false;
        }
        #region CADFeatureBase Member

        public string GetSubToolbar()
        {
            return null;
        }



        #endregion

        #region IFeatureUI Members



        public string GetDisplayTitle()
        {
            return "Move Component";
        }


        public int GetFeatureUIHeight()
        {
            return 274;
        }

        /// <summary>
        /// Draws the manipulator only once plane info exists. false selects the immediate-mode
        /// drawing and true selects the core-profile drawing below.
        /// </summary>
        public void ReDraw()
        {
            if (m_CompMovePlaneInfo == null) return;
            DrawManipulator(false);
        }
        // Core profile draw
        public void Redraw_CoreProfile()
        {
            if (m_CompMovePlaneInfo == null) return;
            DrawManipulator(true);
        }

        /// <summary>
        /// Prepares the panel each time the feature opens. It stores the 3D text width, binds the
        /// display control and tree, sets units and ranges, and attaches handlers. It fills the
        /// combo boxes, sizes the manipulator from the model and finally selects the default
        /// sub-option.
        /// </summary>
        public void Initialize()
        {
            m_dOriginalTextWidth = GlUtility.GL3DTextWidth;

            m_dispCtrl = CADDocument.DisplayControl;
            this.Dock = DockStyle.Fill;

            // Handlers are detached before they are attached again below, so repeated calls do not
            // stack duplicate subscriptions. Removing a handler that is not attached does nothing.
            UnSubscribeEvents();
            if (m_featureDisplayNode == null)
                CreateFeatureDisplayNode();
            m_DocumnetTree = CADDocument.GetTree();
            m_CurrentUnit = GetCurrentLinearUnit();

            //Set Distance unit 
            CCEUNITS distUnit = CADDocument.GetDocumentDisplayUnit();
            // Copies the document's linear display unit to the unit label and the translation spin
            // control. An unknown unit is passed through as EN_UNKNOWN_UNIT, and other values
            // leave both controls unchanged.
            switch (distUnit)
            {
                case CCEUNITS.DRARINIX_INCH:
                    ccecompTransfdispUnitLabel.LinearUnits = LinearUnits.EN_INCH;
                    drarinixSprcDirTranslateSpinCtrl.LinearUnits = LinearUnits.EN_INCH;
                    break;

                case CCEUNITS.DRARINIX_METER:
                    drarinixSprcDirTranslateSpinCtrl.LinearUnits = LinearUnits.EN_METER;
                    ccecompTransfdispUnitLabel.LinearUnits = LinearUnits.EN_METER;
                    break;

                case CCEUNITS.DRARINIX_MILIMETER:
                    drarinixSprcDirTranslateSpinCtrl.LinearUnits = LinearUnits.EN_MILIMETER;
                    ccecompTransfdispUnitLabel.LinearUnits = LinearUnits.EN_MILIMETER;
                    break;

                case CCEUNITS.DRARINIX_UNKNOWN_UNIT:  //as Default
                    drarinixSprcDirTranslateSpinCtrl.LinearUnits = LinearUnits.EN_UNKNOWN_UNIT;
                    ccecompTransfdispUnitLabel.LinearUnits = LinearUnits.EN_UNKNOWN_UNIT;
                    break;
            }

            CCEANGULARUNITS cUnit = CADDocument.GetDocumentAngularDisplayUnit();
            switch (cUnit)
            {
                case CCEANGULARUNITS.DRARINIX_DEGREE:
                    rotateSpinCtrl.AngularUnits = AngularUnits.EN_DEGREE;
                    drarinixSprcDirRotateSpinCtrl.AngularUnits = AngularUnits.EN_DEGREE;
                    break;
                case CCEANGULARUNITS.DRARINIX_RADIAN:
                    rotateSpinCtrl.AngularUnits = AngularUnits.EN_RADIAN;
                    drarinixSprcDirRotateSpinCtrl.AngularUnits = AngularUnits.EN_RADIAN;
                    break;
            }
            Int32 precession = CADDocument.GetDocumentPrecession();
            string text = "nnn.n";
            for (Int32 i = 0; i < precession; i++)
                text += "n";

            // Both rotation spinners span one full turn either way in steps of 1. The translation
            // spinner spans the full signed 32-bit range.
            rotateSpinCtrl.MinValue = -360;
            rotateSpinCtrl.MaxValue = 360;
            rotateSpinCtrl.Increment = 1;

            drarinixSprcDirRotateSpinCtrl.MinValue = -360;
            drarinixSprcDirRotateSpinCtrl.MaxValue = 360;
            drarinixSprcDirRotateSpinCtrl.Increment = 1;

            drarinixSprcDirTranslateSpinCtrl.MinValue = -2147483647;
            drarinixSprcDirTranslateSpinCtrl.MaxValue = 2147483647;
            drarinixSprcDirTranslateSpinCtrl.Increment = 1;

            // This second assignment makes sure that any angular unit other than degree ends up as
            // radians, including values the switch above does not handle.
            if (cUnit == CCEANGULARUNITS.DRARINIX_DEGREE)
            {
                rotateSpinCtrl.AngularUnits = AngularUnits.EN_DEGREE;
                drarinixSprcDirRotateSpinCtrl.AngularUnits = AngularUnits.EN_DEGREE;
            }
            else
            {
                rotateSpinCtrl.AngularUnits = AngularUnits.EN_RADIAN;
                drarinixSprcDirRotateSpinCtrl.AngularUnits = AngularUnits.EN_RADIAN;
            }

            SubscribeEvents();
            FillComboBoxes();
            // When the tree already has an active node, that node is selected in the lists, so the
            // panel starts on the user's current selection.
            if (m_DocumnetTree.ActiveNode != null)
                SelectItemFromList((DRARINIXTreeNode)m_DocumnetTree.ActiveNode);

            // Reserves two unique tags, one for the preview display list and one for the dotted
            // circle display list.
            m_PreviewList = (UInt32)UniqueIDGenerator.GetUniqueTag();
            m_DottedCircleList = (UInt32)UniqueIDGenerator.GetUniqueTag();

            // Manipulator size follows the model. boxLength is the diagonal of the root node's
            // bounding box, the minimum radius is 17% of it and the font size is 1/80 of it. For
            // example, a diagonal of 200 gives a radius of 34 and a font size of 2.5. An empty box
            // leaves boxLength at its earlier value.
            ITreeNodeInterface rootNode = CADDocument.GetTree().Nodes[0] as ITreeNodeInterface;

            Box3D rootNodeBox = new Box3D();
            if (rootNode != null)
            {
                rootNodeBox = rootNode.GetNodeBoundingBox();
                if (!rootNodeBox.IsEmpty)
                {
                    boxLength = Vector.Distance(new double[] { rootNodeBox.xmax, rootNodeBox.ymax, rootNodeBox.zmax },
                        new double[] { rootNodeBox.xmin, rootNodeBox.ymin, rootNodeBox.zmin });
                }
                dMinRadius = boxLength * 0.17;
            }
            dFontSize = boxLength / 80;

            //SET OPTION
            SetSubOption("Move/Rotate component", true);
        }


        /// <summary>
        /// Must stay in step with UnSubscribeEvents, because the unit handler and the settings code
        /// detach and reattach this exact set. The X, Y and Z text boxes and the rotate spinner
        /// share one handler, and both specified-direction spinners share another.
        /// </summary>
        private void SubscribeEvents()
        {
            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            rotateSpinCtrl.ValueChanged += new EventHandler(MoveValue_ValueChangedEvent);

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            drarinixSprcDirTranslateSpinCtrl.ValueChanged += new EventHandler(MoveCompSpecDirDirectionCtrl_ValueChangedEvent);
            drarinixSprcDirRotateSpinCtrl.ValueChanged += new EventHandler(MoveCompSpecDirDirectionCtrl_ValueChangedEvent);

            ccecompTransfdispUnitLabel.LabelUnitChanged += new EventHandler(locationUnitLabel_TextChanged);

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            ((System.Windows.Controls.Primitives.TextBoxBase)ccecomptransfdispXEditBox).TextChanged += this.MoveValue_ValueChangedEvent;
            ((System.Windows.Controls.Primitives.TextBoxBase)ccecomptransfdispYEditBox).TextChanged += this.MoveValue_ValueChangedEvent;
            ((System.Windows.Controls.Primitives.TextBoxBase)ccecomptransfdispZEditBox).TextChanged += this.MoveValue_ValueChangedEvent;

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            ((System.Windows.Controls.Primitives.Selector)ccecompSpecDirmovetypeComboBox).SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ccecompSpecDirmovetypeComboBox_ValueChanged);

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            ((System.Windows.Controls.Primitives.Selector)ccecomptransfmovetypeComboBox).SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ccecomptransfmovetypeComboBox_ValueChanged);

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            ((System.Windows.Controls.Primitives.Selector)ccecomptransfcompnameComboBox).SelectionChanged += this.ccecomptransfcompnameComboBox_ValueChanged;
        }

        private void UnSubscribeEvents()
        {
            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            rotateSpinCtrl.ValueChanged -= MoveValue_ValueChangedEvent;

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            drarinixSprcDirTranslateSpinCtrl.ValueChanged -= MoveCompSpecDirDirectionCtrl_ValueChangedEvent;
            drarinixSprcDirRotateSpinCtrl.ValueChanged -= MoveCompSpecDirDirectionCtrl_ValueChangedEvent;

            // A newly created EventHandler still removes the attached one, because delegates
            // compare equal when they have the same target and method.
            ccecompTransfdispUnitLabel.LabelUnitChanged -= new EventHandler(locationUnitLabel_TextChanged);

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            ((System.Windows.Controls.Primitives.TextBoxBase)ccecomptransfdispXEditBox).TextChanged -= this.MoveValue_ValueChangedEvent;
            ((System.Windows.Controls.Primitives.TextBoxBase)ccecomptransfdispYEditBox).TextChanged -= this.MoveValue_ValueChangedEvent;
            ((System.Windows.Controls.Primitives.TextBoxBase)ccecomptransfdispZEditBox).TextChanged -= this.MoveValue_ValueChangedEvent;

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            ((System.Windows.Controls.Primitives.Selector)ccecompSpecDirmovetypeComboBox).SelectionChanged -= this.ccecompSpecDirmovetypeComboBox_ValueChanged;

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            ((System.Windows.Controls.Primitives.Selector)ccecomptransfmovetypeComboBox).SelectionChanged -= this.ccecomptransfmovetypeComboBox_ValueChanged;

            //IG 2021 fix for Move/Rotate component(compass string) : IG compatible usage for ValueChange
            ((System.Windows.Controls.Primitives.Selector)ccecomptransfcompnameComboBox).SelectionChanged -= this.ccecomptransfcompnameComboBox_ValueChanged;
        }


        /// <summary>
        /// Rebuilds the file-item and C-Sys node lists from the tree root. For each file it adds a
        /// separate combo item to each of the three component-name combo boxes, and every item's
        /// Tag points at the same tree node.
        /// </summary>
        private void FillComboBoxes()
        {
            m_FileItemNodeList = new ArrayList();
            m_CSysNodeList = new ArrayList();
            DRARINIXTreeNode rootNode = m_DocumnetTree.Nodes[0] as DRARINIXTreeNode;
            CCECADFeatureUtility.CollectFileItemNodesFromTree(rootNode, m_FileItemNodeList);
            CCECADFeatureUtility.CollectCsysNodesFromTree(rootNode, m_CSysNodeList);
            for (int i = 0; i < m_FileItemNodeList.Count; i++)
            {
                string fileName = (m_FileItemNodeList[i] as FileItemNode).Text;
                //Between 2 csys
                WPFComboBoxItem item1 = new WPFComboBoxItem();
                item1.Content = fileName;

                item1.Tag = m_FileItemNodeList[i];

                //About csys
                WPFComboBoxItem item2 = new WPFComboBoxItem();
                item2.Content = fileName;
                item2.Tag = m_FileItemNodeList[i];

                //in specified direction
                WPFComboBoxItem item3 = new WPFComboBoxItem();
                item3.Content = fileName;
                item3.Tag = m_FileItemNodeList[i];

                ccecompmovecsyscompnameComboBox.Items.Add(item1);
                ccecomptransfcompnameComboBox.Items.Add(item2);

                ccecompInSpecDircompnameComboBox.Items.Add(item3);
            }
        }

        /// <summary>
        /// Resets the panel for a sub-option. It rolls back the previewed transform of the
        /// previously selected node, clears UI state and clears both mode flags to null, then
        /// applies the key's settings. With an unknown key only the reset, the display-list cleanup
        /// and the refresh happen.
        /// </summary>
        public void SetSubOption(String key, bool checkedState)
        {
            //SET OPTION
            if (CADDocument == null)
                return;

            RollBackPreviousNodeTransf(prevSelectedNode);
            MakeUIReadyForNextUse();
            isInSpecDirection = null;
            isInAboutCSys = null;
            m_SpecifiedDir = null;

            switch (key)
            {
                // This sub-option leaves both isInAboutCSys and isInSpecDirection null, so the
                // drag handlers apply no values in this mode.
                case "Component move about C-Sys":
                    CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.PICK_FREE;
                    MoveCompSpecDirDirectionCtrl.ClearArrow();

                    // m_FireValueChanged is cleared around the programmatic selection, so handlers
                    // that consult it can tell the change came from code and not from the user.
                    m_FireValueChanged = false;
                    ccecompmovecsyscompnameComboBox.SelectedIndex = 0;
                    m_FireValueChanged = true;
                    m_ControlFocusInfo = ControlFocusInfo.BetweenTwoCoordCompNameComboBox;
                    break;
                case "Move/Rotate component":

                    ccecomptransfcompnameComboBox.Focus();


                    CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.PICK_FREE;
                    MoveCompSpecDirDirectionCtrl.ClearArrow();

                    m_FireValueChanged = false;
                    ccecomptransfmovetypeComboBox.SelectedIndex = 0;
                    ccecomptransfcompnameComboBox.SelectedIndex = 0;
                    m_FireValueChanged = true;
                    isInAboutCSys = true;
                    // The arrow is placed on the first file node, matching index 0 selected just
                    // above. With no files nothing is placed.
                    if (m_FileItemNodeList.Count != 0)
                    {
                        FileItemNode tmpNode = m_FileItemNodeList[0] as FileItemNode;
                        SetMoveCompArrowPosition(tmpNode);

                    }
                    SetPickFilter(8);
                    m_ControlFocusInfo = ControlFocusInfo.AboutCoordCompNameComboBox;
                    break;
                case "In Specified Direction":
                    CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.PICK_FREE;
                    m_FireValueChanged = false;
                    isInSpecDirection = true;
                    ccecompInSpecDircompnameComboBox.SelectedIndex = 0;
                    MoveCompSpecDirDirectionCtrl.ClearData();
                    m_FireValueChanged = true;
                    m_ControlFocusInfo = ControlFocusInfo.InSpecifiedDirectionComboBox;
                    break;
            }

            if (m_featureDisplayNode != null)
            {
                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            CADDocument.ClearSelectedEntities();
            CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// SelectionChanged is a routed event and bubbles up from the combo boxes inside the tabs.
        /// Only changes whose source is the TabControl switch the sub-option. Marking the event
        /// handled stops it from bubbling further.
        /// </summary>
        private void Tabctrl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.Source is System.Windows.Controls.TabControl)
            {
                if (moveCompUI.AboutCSysTab.IsSelected)
                {
                    SetSubOption("Move/Rotate component", true);
                }
                else if (moveCompUI.MoveCSysTab.IsSelected)
                {
                    SetSubOption("Component move about C-Sys", true);
                }
                else
                {
                    SetSubOption("In Specified Direction", true);
                }
            }
            e.Handled = true;
        }

        public string GetFeatureName()
        {
            return "DRARINIXTransformations";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// Closes the manipulator data only when it exists. The previewed transform is then rolled
        /// back and the feature display node cleared, so nothing is left applied or drawn.
        /// </summary>
        public void End()
        {
            if (m_CompMovePlaneInfo != null)
                ClosemoveCompData();
            RollBackPreviousNodeTransf(prevSelectedNode);
            ClearFeatureDisplayNode();
        }

        #endregion
        /// <summary>
        /// Rescales the typed X, Y and Z values when the linear unit changes. The factor is the new
        /// unit's conversion factor divided by the old one. For example, an old factor of 2 and a
        /// new factor of 8 give 4, so "1.5" becomes "6". Results are rounded to three decimals.
        /// </summary>
        private void locationUnitLabel_TextChanged(object sender, EventArgs args)
        {

            double pluginCurrentUnit = UnitConvert.GetUnitConversionFactor(m_CurrentUnit);

            m_CurrentUnit = GetCurrentLinearUnit();
            pluginCurrentUnit = UnitConvert.GetUnitConversionFactor(m_CurrentUnit) / pluginCurrentUnit;

            // Handlers are detached so that rewriting the boxes does not raise the value-changed
            // handler on each write.
            UnSubscribeEvents();

            // If any box does not hold a number, the values are left as typed and the handlers
            // are attached again.
            Double Xvalue, Yvalue, Zvalue;
            if (!Double.TryParse(ccecomptransfdispXEditBox.Text, out Xvalue) ||
                !Double.TryParse(ccecomptransfdispYEditBox.Text, out Yvalue) ||
                !Double.TryParse(ccecomptransfdispZEditBox.Text, out Zvalue))
            {
                SubscribeEvents();
                return;
            }

            ccecomptransfdispXEditBox.Text = Math.Round(Xvalue * pluginCurrentUnit, 3).ToString();
            ccecomptransfdispYEditBox.Text = Math.Round(Yvalue * pluginCurrentUnit, 3).ToString();

            // Handlers are attached again before Z is written, so the Z update raises the
            // value-changed handler once, after X and Y already hold their converted values.
            SubscribeEvents();
            ccecomptransfdispZEditBox.Text = Math.Round(Zvalue * pluginCurrentUnit, 3).ToString();
        }

        //IG 2021 fix for Move/Rotate component(compass str`ing)  : Utility functionc call
        private int Dpi(int value)
        {
            // Scales a pixel size by aspectRatio and rounds it. Math.Round rounds halves to even,
            // so 10 at a ratio of 1.25 becomes 12, not 13.
            return (int)Math.Round(value * aspectRatio);
        }

        public bool IsSupportedInCoreProfileMode()
        {
            return true;
        }
        /// <summary>
        /// Does nothing unless a component is selected and both the source and destination C-Sys
        /// controls have pick text. Otherwise it marks the document as about to be modified,
        /// keeping an existing modified state, and resets focus and the UI for the next use.
        /// </summary>
        private void ccecompmovecsysOKButton_Click(object sender, System.EventArgs e)
        {
            if (ccecompmovecsyscompnameComboBox.SelectedIndex == -1 || drarinixMoveCompSourceCSysPickCtrl.Pick_Text == null || drarinixMoveCompDestinationCSysPickCtrl.Pick_Text == null)
                return;

            if (CADDocument.DocumentState != DOCUMENTSTATE.CAD_TO_MODIFIED &&
                CADDocument.DocumentState != DOCUMENTSTATE.CAD_MODIFIED)
                CADDocument.DocumentState = DOCUMENTSTATE.CAD_TO_MODIFIED;
            m_ControlFocusInfo = ControlFocusInfo.BetweenTwoCoordCompNameComboBox;
            drarinixMoveCompSourceCSysPickCtrl.NextFocusControl = null;
            MakeUIReadyForNextUse();

        }

    }
}
