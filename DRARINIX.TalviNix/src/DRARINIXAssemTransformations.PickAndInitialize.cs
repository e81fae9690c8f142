/*
 * Drives the Move Component feature's dragger and panel setup. When a dragger arrow is picked,
 * MoveCompArrowPickData stores the start points, the screen axes, the pixel-to-model ratios and
 * the drag axis projected onto the screen. pickObj_eventpickMouseMove then reads that state on
 * each left-button move and turns the increment into a translation length or a rotation angle for
 * the panel. It must therefore run first, because the handler does nothing while startPoint_2D is
 * null. Initialize sets up units, spin limits, combo boxes and GL list tags, and SetSubOption
 * picks the tab and the isInAboutCSys / isInSpecDirection flags that choose the branches in both
 * drag methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;

using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.CoreProfileDisplayUtility;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXAssemTransformations : CADFeatureBase, IFeatureUI, ICADFeature,ITreeEvents
    {     
        #region NewMethods

        /// <summary>
        /// Runs when a dragger arrow is picked and returns nothing. Its output is the field state
        /// that the mouse-move handler reads: startPoint_3D, picked3Dpt, startPoint_2D, xRatio,
        /// yRatio, the screen axes, projNormal and, in about-C-Sys mode, m_CSysNorDir.
        /// </summary>
        private void MoveCompArrowPickData(double[] MousePicked2dPoint, double[] MousePicked3dPoint)
        {            
            if (isInAboutCSys == true)
            {
                GetSubOptionType();
            }
            else
            {
                GetSubOptionType_InSpecifiedDirection();
            }            
            startPoint_3D = MousePicked3dPoint;
            // The pick arguments carry only the left button, an empty list, a zero 3D point and
            // the 2D mouse position, so the pick routines work from the screen position alone.
            PickEventArgs pickData = new PickEventArgs(MouseButtons.Left, new ArrayList(), new double[3], MousePicked2dPoint);
            // Core-profile GL controls and immediate-mode controls need different pick routines.
            // The 3D start point is the point that routine returns for this mouse position.
            if (m_dispCtrl is Cad3DCoreProfileGLControl || m_dispCtrl is CoreProfileGLControl)
            {
                startPoint_3D = PickEntityCoreProfileMode(pickData);
            }
            else
            {
                startPoint_3D = PickEntityForImmediateMode(pickData);
            }                                           
            picked3Dpt = startPoint_3D;
            startPoint_2D = MousePicked2dPoint;
            int multiplier = -1;
            int[] viewport = new int[4];

            // GL_VIEWPORT fills x, y, width and height, so viewport[2] is the width and
            // viewport[3] the height in pixels.
            OpenGL.gl.GetIntegerv(OpenGL.gl.GL_VIEWPORT, viewport);
            // Model units per pixel, with the sign flipped by the multiplier. For example, a width
            // of 800 and clipX of 100 give (1/800)*2*100*-1 = -0.25.
            xRatio = (1.0 / viewport[2]) * 2.0 * m_dispCtrl.CurrentViewPortData.clipX * multiplier;
            yRatio = (1.0 / viewport[3]) * 2.0 * m_dispCtrl.CurrentViewPortData.clipY * multiplier;

            // Fills screenX, screenY and screenZ with the current screen axes. The mouse-move
            // handler later uses screenX and screenY to map a screen increment back into model
            // space.
            GlUtility.GetCurrentTransformation(ref  screenX, ref  screenY, ref  screenZ);

            // projNormal is the drag axis as seen on screen: its x and y are the axis dotted with
            // the screen X and Y axes, and z stays zero. For example, an axis equal to screenX
            // gives (1,0,0).
            projNormal = new double[3];
            if (isInSpecDirection == true)
            {
                projNormal[0] = VectorMath.VectorDot(screenX, m_CompMovePlaneInfo.m_PlaneNormal);
                projNormal[1] = VectorMath.VectorDot(screenY, m_CompMovePlaneInfo.m_PlaneNormal);
            }
            else if (isInAboutCSys == true)
            {
                // In about-C-Sys mode the arrow picks the axis. Z uses the plane normal, Y uses
                // refDir x normal, and X uses the clip-face reference direction. m_CSysNorDir
                // records the chosen axis.
                if (Dir == MoveCompPlane.ArrowDir.ZAxis)
                {
                    projNormal[0] = VectorMath.VectorDot(screenX, m_CompMovePlaneInfo.m_PlaneNormal);
                    projNormal[1] = VectorMath.VectorDot(screenY, m_CompMovePlaneInfo.m_PlaneNormal);
                    m_CSysNorDir = m_CompMovePlaneInfo.m_PlaneNormal;
                }
                else if (Dir == MoveCompPlane.ArrowDir.YAxis)
                {
                    double[] Normorm = m_CompMovePlaneInfo.m_PlaneNormal;
                    double[] rotAxis = VectorMath.VectorCross(m_CompMovePlaneInfo.m_ClipFaceRefDir, Normorm);
                    projNormal[0] = VectorMath.VectorDot(screenX, rotAxis);
                    projNormal[1] = VectorMath.VectorDot(screenY, rotAxis);
                    m_CSysNorDir = rotAxis;
                }
                else if (Dir == MoveCompPlane.ArrowDir.XAxis)
                {
                    projNormal[0] = VectorMath.VectorDot(screenX, m_CompMovePlaneInfo.m_ClipFaceRefDir);
                    projNormal[1] = VectorMath.VectorDot(screenY, m_CompMovePlaneInfo.m_ClipFaceRefDir);
                    m_CSysNorDir = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                }
            }
            projNormal[2] = 0.0;
            // Normalizing keeps only the on-screen direction, so the later dot product with a
            // pixel delta gives the drag length in pixels along the axis.
            Vector.Normalize(ref projNormal);
        }

        /// <summary>
        /// Filters the picked list by the control that has focus (m_ControlFocusInfo). Each element
        /// must be a Pair with a view number in First and a DRARINIXTreeNode in Second. A different
        /// element type makes the cast throw, and a null node fails at GetNodeType in every
        /// non-default focus state.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            ArrayList pickedEntities = new ArrayList();
            for (int pickno = 0; pickno < pickedents.Count; pickno++)
            {
                Pair p = (Pair)pickedents[pickno];
                int viewNo = Convert.ToInt32(p.First);
                DRARINIXTreeNode node = p.Second as DRARINIXTreeNode;
                // The combo-box cases collect the accepted items. pickedents is rebuilt from them
                // once the loop has finished.
                switch (m_ControlFocusInfo)
                {
                    // All three component-name combo boxes accept the same kinds of node:
                    // coordinate systems and axes, whether entity or tessellation nodes, plus
                    // every geometric construct or PMI node regardless of subtype.
                    case ControlFocusInfo.BetweenTwoCoordCompNameComboBox:
                    case ControlFocusInfo.AboutCoordCompNameComboBox:
                    case ControlFocusInfo.InSpecifiedDirectionComboBox:
                        {
                            UnifiedInterop.NODETYPE nodeType = node.GetNodeType();
                            if (nodeType == UnifiedInterop.NODETYPE.ENTITY_NODE)
                            {
                                UnifiedInterop.ESDATASUBTYPE eEsDataSubType = ((EntityItemNode)node).GetEsDataSubtype();
                                if (eEsDataSubType == UnifiedInterop.ESDATASUBTYPE.ESDS_COORD_SYS ||
                                    eEsDataSubType == UnifiedInterop.ESDATASUBTYPE.ESDS_AXIS)
                                {
                                    pickedEntities.Add(pickedents[pickno]);
                                }
                            }
                            else if (nodeType == UnifiedInterop.NODETYPE.TESSELATION_NODE)
                            {
                                // The as cast drops tessellation nodes whose original data object
                                // is not a TesselationItemObject, so they are not collected.
                                TesselationItemObject itemObj = ((TesselationItemNode)node).OriginalDataObject as TesselationItemObject;
                                if (itemObj != null)
                                {
                                    UnifiedInterop.ESDATASUBTYPE eEsDataSubType = itemObj.GetEsDataSubtype();
                                    if (eEsDataSubType == UnifiedInterop.ESDATASUBTYPE.ESDS_COORD_SYS ||
                                        eEsDataSubType == UnifiedInterop.ESDATASUBTYPE.ESDS_AXIS)
                                    {
                                        pickedEntities.Add(pickedents[pickno]);
                                    }
                                }
                            }
                            else if (nodeType == UnifiedInterop.NODETYPE.GEOMETRIC_CONSTRUCT_NODE ||
                                      nodeType == UnifiedInterop.NODETYPE.PMI_NODE)
                            {
                                pickedEntities.Add(pickedents[pickno]);
                            }
                        }
                        break;
                    // For the source, destination and about-C-Sys coordinate controls, geometric
                    // construct nodes are the only kind collected.
                    case ControlFocusInfo.SourceCoordinateCtrl:
                    case ControlFocusInfo.DestinationCoordCtrl:
                    case ControlFocusInfo.AboutCSysCoordinateCtrl:
                        if (node.GetNodeType() == UnifiedInterop.NODETYPE.GEOMETRIC_CONSTRUCT_NODE)
                        {
                            pickedEntities.Add(pickedents[pickno]);
                        }
                        break;
                    // PMI nodes are collected only when they are PMIItemNode instances with the
                    // ESDS_DGTS subtype.
                    case ControlFocusInfo.InSpecifiedDirectionControl:
                        if (node.GetNodeType() == UnifiedInterop.NODETYPE.PMI_NODE)
                        {
                            PMIItemNode pmiItemNode = node as PMIItemNode;
                            if (pmiItemNode != null)
                            {
                                if (pmiItemNode.GetEsDataSubType() == UnifiedInterop.ESDATASUBTYPE.ESDS_DGTS)
                                {
                                    pickedEntities.Add(pickedents[pickno]);
                                }
                            }
                        }
                        else
                        {
                            // Any non-PMI node hands the whole list to the direction control, once
                            // per such node. The loop rereads pickedents.Count, so any change
                            // PickValidate makes to the list affects the iterations that remain.
                            MoveCompSpecDirDirectionCtrl.PickValidate(ref pickedents);
                        }
                        break;
                    default:
                        break;
                }
            }
            switch (m_ControlFocusInfo)
            {
                case ControlFocusInfo.BetweenTwoCoordCompNameComboBox:
                case ControlFocusInfo.AboutCoordCompNameComboBox:
                case ControlFocusInfo.InSpecifiedDirectionComboBox:
                    pickedents.Clear();
                    // The list is refilled from a clone of the collected items. An empty result
                    // leaves pickedents empty.
                    pickedents.AddRange(pickedEntities.Clone() as ArrayList);
                    break;
                default:
                    break;
            }
            // Deletes the feature display node's compiled GL list when one exists under its
            // m_NodeID. The cast assumes the display node is a DisplayItemNode.
            if (m_featureDisplayNode != null
                && GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID) == true)
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }
        }

        /// <summary>
        /// Called on each mouse move. Returns true when it has pushed a new translation or rotation
        /// value to the panel. Returns false for a non-left button, before MoveCompArrowPickData
        /// has set startPoint_2D, when no arrow is picked, or when the move gives no usable
        /// direction.
        /// </summary>
        private bool pickObj_eventpickMouseMove(PickEventArgs e)
        {
            if (startPoint_2D == null || e.Button != MouseButtons.Left)
            {
                return false;
            }

            double[] picked3DPt = new double[3];
            if (e.Button == MouseButtons.Left && isArrowPicked == true)
            {
                TRANSFORMTYPE transformType;
                if (isInAboutCSys == true)
                {
                    transformType = GetSubOptionType();
                }
                else
                {
                    transformType = GetSubOptionType_InSpecifiedDirection();
                }
                // Translation path: the mouse increment is projected onto the on-screen drag axis
                // and then converted into a length along the dragger arrow.
                if (transformType == TRANSFORMTYPE.Translation || transformType == TRANSFORMTYPE.SpecifiedDir_Translation)
                {
                    ConvFactor = CADDocument.GetDisplayConverFactor();

                    // Mouse2DPoint is read as three components. Moving startPoint_2D to the
                    // current point makes each call report only the increment since the last move,
                    // not the total since the pick.
                    double[] pick2DVector = { e.Mouse2DPoint[0] - startPoint_2D[0], e.Mouse2DPoint[1] - startPoint_2D[1], e.Mouse2DPoint[2] - startPoint_2D[2] };
                    startPoint_2D = e.Mouse2DPoint;
                    // s is the signed pixel length of the increment along the on-screen axis. For
                    // example, projNormal (1,0,0) and a move of (10,3,0) give s = 10, dy = 0 and,
                    // with xRatio -0.25 and ConvFactor 1, dx = -2.5.
                    double s = VectorMath.VectorDot(pick2DVector, projNormal);
                    double dx = projNormal[0] * s * xRatio * ConvFactor;
                    double dy = projNormal[1] * s * yRatio * ConvFactor;

                    // Rebuilds the increment in model space along the screen X and Y axes.
                    // distance is its length, which is never negative, and movement becomes its
                    // unit direction.
                    double[] scrXincr = { dx * screenX[0], dx * screenX[1], dx * screenX[2] };
                    double[] scrYincr = { dy * screenY[0], dy * screenY[1], dy * screenY[2] };
                    double[] movement = VectorMath.VectorAdd(scrXincr, scrYincr);
                    double distance = VectorMath.VectorMagnitude(movement);
                    Vector.Normalize(ref movement);
                    double[] dirtemp = new double[3];
                    GetDraggerArrowNormal(ref dirtemp);
                    // cosAngle relates the arrow direction to the model-space movement. Values
                    // within 1e-7 of zero return false, so the division below never runs with a
                    // near-zero divisor.
                    double cosAngle = VectorMath.VectorDot(dirtemp, movement);
                    if (cosAngle < 0.0000001 && cosAngle > -0.0000001)
                    {
                        return false;
                    }
                    // Signed length along the arrow, with the sign taken from cosAngle. For
                    // example, distance 2.5 and cosAngle -0.5 give -5.
                    double dLength = distance / cosAngle;
                    // The mode flags choose which panel receives the length. When both flags are
                    // null, nothing is set but the method still returns true.
                    if (isInSpecDirection == true)
                    {
                        SetInSpecDirUIValuesfromViewer(dLength);
                    }
                    else if (isInAboutCSys == true)
                    {
                        SetAboutCSysUIValuesfromViewer(dLength);
                    }
                    return true;
                }
                else
                {
                    // Rotation path: the previous and current pick points are projected, vectors
                    // from the circle centre to each are formed, and the signed angle between them
                    // about the rotation axis becomes the increment.
                    double[] planeCentrePoint = new double[3];
                    double[] scrnPointprevious = new double[3];
                    double[] scrnPointcurrent = new double[3];
                    double[] screenZaxis = new double[3], screenYaxis = new double[3], screenXaxis = new double[3];
                    m_dispCtrl.GetCurrentTransformation(ref screenXaxis, ref screenYaxis, ref screenZaxis);
                    ScreenTransforms screenTrans = new ScreenTransforms(screenXaxis, screenYaxis, screenZaxis);
                    MoveCompPlane planeInfo = m_CompMovePlaneInfo;
                    
                    planeCentrePoint = planeInfo.m_CircleCenter;

                    double[] rotationAxisDir = new double[3];
                    // Z and centre arrows rotate about the plane normal, and X rotates about the
                    // reference direction. Any other arrow value leaves the axis as a zero vector.
                    if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.ZAxis ||
                        m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.CentreArrow)
                    {
                        rotationAxisDir = m_CompMovePlaneInfo.m_PlaneNormal;
                    }
                    else if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.YAxis)
                    {
                        // The operands are in the opposite order to MoveCompArrowPickData's Y
                        // case, so this axis points the other way from m_CSysNorDir for the Y
                        // arrow.
                        rotationAxisDir = Vector.Cross(m_CompMovePlaneInfo.m_PlaneNormal, m_CompMovePlaneInfo.m_ClipFaceRefDir);
                    }
                    else if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.XAxis)
                    {
                        rotationAxisDir = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                    }
                    // Both points go through the same projection with the same centre, axis and
                    // screen axes, so the two vectors below are comparable.
                    scrnPointprevious = GetProjectedPointAlongScreenZ(startPoint_3D, planeCentrePoint, rotationAxisDir, screenTrans);
                    if (m_dispCtrl is Cad3DCoreProfileGLControl || m_dispCtrl is CoreProfileGLControl)
                    {
                        picked3DPt = PickEntityCoreProfileMode(e);
                    }
                    else
                    {
                        picked3DPt = PickEntityForImmediateMode(e);
                    }
                    scrnPointcurrent = GetProjectedPointAlongScreenZ(picked3DPt, planeCentrePoint, rotationAxisDir, screenTrans);
                    double[] vectorPrevious = new double[3];
                    double[] vectorcurrent = new double[3];
                    for (int i = 0; i < 3; i++)
                    {
                        vectorPrevious[i] = scrnPointprevious[i] - planeCentrePoint[i];
                        vectorcurrent[i] = scrnPointcurrent[i] - planeCentrePoint[i];
                    }
                    // A previous point exactly at the centre gives no direction. The start point
                    // still advances, so the next move measures from the new pick.
                    if (vectorPrevious[0] == 0.0 && vectorPrevious[1] == 0.0 && vectorPrevious[2] == 0.0)
                    {
                        startPoint_3D = picked3DPt;
                        return false;
                    }
                    Vector.Normalize(ref vectorPrevious);
                    Vector.Normalize(ref vectorcurrent);
                    EsUnitVector prevVector = new EsUnitVector(vectorPrevious);
                    EsUnitVector currentVector = new EsUnitVector(vectorcurrent);
                    EsUnitVector trnsaxis = new EsUnitVector(rotationAxisDir);
                    double angle = 0.0;
                    // Fills angle with the angle from prevVector to currentVector, measured about
                    // trnsaxis.
                    MathUtility.EsAngleBetweenUnitVectors(prevVector, currentVector, trnsaxis, ref angle);
                    // Moving the start point makes each call report only the angle since the last
                    // move.
                    startPoint_3D = picked3DPt;
                    // The angle is negated and scaled into display units. For example, an angle of
                    // 0.1 and a factor of 2 give -0.2.
                    double dAngle = -angle * CADDocument.GetAngularDisplayConverFactor();
                    if (transformType == TRANSFORMTYPE.SpecifiedDir_Rotation)
                    {
                        SetInSpecDirUIValuesfromViewer(dAngle);
                    }
                    else if (transformType == TRANSFORMTYPE.RotationZ || transformType == TRANSFORMTYPE.RotationX)
                    {
                        SetAboutCSysUIValuesfromViewer(dAngle);
                    }
                    else if (transformType == TRANSFORMTYPE.RotationY)
                    {
                        // The Y rotation is negated once more, so it is sent as +angle times the
                        // factor. Transform types not listed here set nothing but still return
                        // true.
                        SetAboutCSysUIValuesfromViewer(-dAngle);
                    }
                    return true;
                }
            }
            return false;
        }

        public string GetSubToolbar()
        {
            return "Transformations SubToolbar";
        }

        public string GetDisplayTitle()
        {
            return "Move Component";
        }

        public int GetFeatureUIHeight()
        {
            return 274;
        }
        
        /// <summary>
        /// Draws nothing until m_CompMovePlaneInfo exists. The false argument selects the
        /// non-core-profile drawing path.
        /// </summary>
        public void ReDraw()
        {
            if (m_CompMovePlaneInfo == null)
            {
                return;
            }
            DrawManipulator(false);
        }

        /// <summary>
        /// Same guard as ReDraw. The true argument makes DrawManipulator draw for core-profile
        /// controls.
        /// </summary>
        public void Redraw_CoreProfile()
        {
            if (m_CompMovePlaneInfo == null)
            {
                return;
            }
            DrawManipulator(true);            
        }

        /// <summary>
        /// Prepares the panel on each activation. UnSubscribeEvents runs before SubscribeEvents,
        /// and removing a handler that is not attached is a no-op, so repeated calls leave exactly
        /// one subscription per event. All control setup in between runs with these handlers
        /// detached.
        /// </summary>
        public void Initialize()
        {
            m_dOriginalTextWidth = GlUtility.GL3DTextWidth;
            m_dispCtrl = CADDocument.DisplayControl;
            Dock = DockStyle.Fill;
            UnSubscribeEvents();
            if (m_featureDisplayNode == null)
            {
                CreateFeatureDisplayNode();
            }
            
            m_CurrentUnit = GetCurrentLinearUnit();
            m_DocumnetTree = CADDocument.GetTree();
            CCEUNITS documentdisplayunit = CADDocument.GetDocumentDisplayUnit();
            // Both unit labels follow the document's linear display unit. A unit not listed here
            // leaves the labels unchanged.
            switch (documentdisplayunit)
            {
                case DRARINIX.EnSuiteUIUtility.CCEUNITS.INCHES:
                    ccecompTransfdispUnitLabel.LinearUnits = DRARINIX.LorlaLio.LinearUnits.INCHES;
                    drarinixUnitLabel1.LinearUnits = DRARINIX.LorlaLio.LinearUnits.INCHES;
                    break;
                case DRARINIX.EnSuiteUIUtility.CCEUNITS.MILLIMETERS:
                    ccecompTransfdispUnitLabel.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MILLIMETERS;
                    drarinixUnitLabel1.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MILLIMETERS;
                    break;
                case DRARINIX.EnSuiteUIUtility.CCEUNITS.MICRON:
                    ccecompTransfdispUnitLabel.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MICRON;
                    drarinixUnitLabel1.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MICRON;
                    break;
                case DRARINIX.EnSuiteUIUtility.CCEUNITS.CENTIMETERS:
                    ccecompTransfdispUnitLabel.LinearUnits = DRARINIX.LorlaLio.LinearUnits.CENTIMETERS;
                    drarinixUnitLabel1.LinearUnits = DRARINIX.LorlaLio.LinearUnits.CENTIMETERS;
                    break;
            }
            CCEANGULARUNITS angUnit = CADDocument.GetDocumentAngularDisplayUnit();
            switch (angUnit)
            {
                case DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS.DEGREES:
                    ccecompTransfdispUnitLabel.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DEGREES;
                    drarinixUnitLabel1.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DEGREES;
                    break;
                case DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS.RADIANS:
                    ccecompTransfdispUnitLabel.AngularUnits = DRARINIX.LorlaLio.AngularUnits.RADIANS;
                    drarinixUnitLabel1.AngularUnits = DRARINIX.LorlaLio.AngularUnits.RADIANS;
                    break;
            }
            // One extra decimal place is added per precision digit. For example, precision 3 turns
            // "nnn.n" into "nnn.nnnn", and precision 0 or less keeps one decimal place. The same
            // mask goes to all three spin editors.
            int intPrecison = CADDocument.GetDocumentPrecession();
            string mask = "nnn.n";
            for (int i = 0; i < intPrecison; i++)
            {
                mask += "n";
            }
            rotateSpinCtrl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            rotateSpinCtrl.ultraNumericEditor1.MaskInput = mask;
            // Rotation input is limited to one full turn either way, for both rotation spin
            // controls.
            rotateSpinCtrl.ultraNumericEditor1.MinValue = -360;
            rotateSpinCtrl.ultraNumericEditor1.MaxValue = 360;
            rotateSpinCtrl.Increment = 1;

            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.MaskInput = mask;
            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.MinValue = -360;
            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.MaxValue = 360;
            drarinixSprcDirRotateSpinCtrl.Increment = 1;

            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.MaskInput = mask;
            // The translation limits equal plus and minus int.MaxValue.
            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.MinValue = -2147483647;
            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.MaxValue = 2147483647;
            drarinixSprcDirTranslateSpinCtrl.Increment = 1;

            // Any angular unit other than DEGREES sets both rotation spin controls to radians,
            // including units the label switch above did not match.
            if (angUnit == DRARINIX.EnSuiteUIUtility.CCEANGULARUNITS.DEGREES)
            {
                rotateSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DEGREES;
                drarinixSprcDirRotateSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DEGREES;
            }
            else
            {
                rotateSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.RADIANS;
                drarinixSprcDirRotateSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.RADIANS;
            }
            SubscribeEvents();            
            FillComboBoxes();
            // Preselects the item for the node that is active in the document tree, if there is
            // one.
            if (m_DocumnetTree.ActiveNode != null)
            {
                SelectItemFromList((DRARINIXTreeNode)m_DocumnetTree.ActiveNode);
            }

            // Two separate unique tags, cast to uint, name the preview GL list and the
            // dotted-circle GL list.
            m_PreviewList = (uint)(UniqueIDGenerator.GetUniqueTag());
            m_DottedCircleList = (uint)(UniqueIDGenerator.GetUniqueTag());

            // Sizes the dragger from the root node's bounding-box diagonal. For example, a 0..100
            // cube gives boxLength of about 173.2, dMinRadius of about 29.4 and dFontSize of about
            // 2.17. An empty box or a null root keeps the earlier boxLength, and a null root also
            // keeps the earlier dMinRadius.
            ITreeNodeInterface treeNode = CADDocument.GetTree().Nodes[0] as ITreeNodeInterface;
            Box3D nodebox = new Box3D();

            if (treeNode != null)
            {
                nodebox = treeNode.GetNodeBoundingBox();
                if (!nodebox.IsEmpty)
                {
                    boxLength = Vector.Distance(new double[3] { nodebox.xmax, nodebox.ymax, nodebox.zmax },
                        new double[3] { nodebox.xmin, nodebox.ymin, nodebox.zmin });
                }
                dMinRadius = boxLength * 0.17;
            }
            dFontSize = boxLength / 80;
        }

        /// <summary>
        /// The X, Y and Z edit boxes and rotateSpinCtrl share MoveValue_ValueChanged, and both
        /// specified-direction spin editors share one handler. Every line here must be mirrored in
        /// UnSubscribeEvents, or repeated Initialize calls will stack handlers.
        /// </summary>
        private void SubscribeEvents()//subscribe for events
        {
            ccecomptransfcompnameComboBox.GotFocus += new EventHandler(ccecomptransfcompnameComboBox_GotFocus);
            ccecompmovecsyscompnameComboBox.GotFocus += new EventHandler(ccecompmovecsyscompnameComboBox_GotFocus);
            ccecompInSpecDircompnameComboBox.GotFocus += new EventHandler(ccecompInSpecDircompnameComboBox_GotFocus);
            ccecomptransfdispZEditBox.AfterExitEditMode += new EventHandler(ccecomptransfdispEditBox_AfterExitEditMode);
            ccecomptransfdispXEditBox.AfterExitEditMode += new EventHandler(ccecomptransfdispEditBox_AfterExitEditMode);
            ccecomptransfdispYEditBox.AfterExitEditMode += new EventHandler(ccecomptransfdispEditBox_AfterExitEditMode);
            rotateSpinCtrl.ultraNumericEditor1.ValueChanged += new EventHandler(MoveValue_ValueChanged);
            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.MoveCompSpecDirDirectionCtrl_ValueChangedEvent);
            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.MoveCompSpecDirDirectionCtrl_ValueChangedEvent);
            ccecomptransfdispXEditBox.ValueChanged += new EventHandler(MoveValue_ValueChanged);
            ccecomptransfdispYEditBox.ValueChanged += new EventHandler(MoveValue_ValueChanged);
            ccecomptransfdispZEditBox.ValueChanged += new EventHandler(MoveValue_ValueChanged);
            ccecomptransfmovetypeComboBox.ValueChanged += new EventHandler(ccecomptransfmovetypeComboBox_ValueChanged);
            ccecomptransfcompnameComboBox.ValueChanged += new EventHandler(ccecomptransfcompnameComboBox_ValueChanged);
        }

        /// <summary>
        /// Each removal uses a new delegate for the same instance method. That delegate compares
        /// equal to the attached one, so the removal works.
        /// </summary>
        private void UnSubscribeEvents()
        {
            ccecomptransfcompnameComboBox.GotFocus -= new EventHandler(ccecomptransfcompnameComboBox_GotFocus);
            ccecompmovecsyscompnameComboBox.GotFocus -= new EventHandler(ccecompmovecsyscompnameComboBox_GotFocus);
            ccecompInSpecDircompnameComboBox.GotFocus -= new EventHandler(ccecompInSpecDircompnameComboBox_GotFocus);
            ccecomptransfdispZEditBox.AfterExitEditMode -= new EventHandler(ccecomptransfdispEditBox_AfterExitEditMode);
            ccecomptransfdispXEditBox.AfterExitEditMode -= new EventHandler(ccecomptransfdispEditBox_AfterExitEditMode);
            ccecomptransfdispYEditBox.AfterExitEditMode -= new EventHandler(ccecomptransfdispEditBox_AfterExitEditMode);
            rotateSpinCtrl.ultraNumericEditor1.ValueChanged -= new EventHandler(MoveValue_ValueChanged);
            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.ValueChanged -= new System.EventHandler(this.MoveCompSpecDirDirectionCtrl_ValueChangedEvent);
            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.ValueChanged -= new System.EventHandler(this.MoveCompSpecDirDirectionCtrl_ValueChangedEvent);
            ccecomptransfdispXEditBox.ValueChanged -= new EventHandler(MoveValue_ValueChanged);
            ccecomptransfdispYEditBox.ValueChanged -= new EventHandler(MoveValue_ValueChanged);
            ccecomptransfdispZEditBox.ValueChanged -= new EventHandler(MoveValue_ValueChanged);
            ccecomptransfmovetypeComboBox.ValueChanged -= new EventHandler(ccecomptransfmovetypeComboBox_ValueChanged);
            ccecomptransfcompnameComboBox.ValueChanged -= new EventHandler(ccecomptransfcompnameComboBox_ValueChanged);
        }

        /// <summary>
        /// Rebuilds the file and coordinate-system node lists from the root tree node, then adds
        /// each file node to the three component-name combo boxes. Each box gets its own
        /// ValueListItem, with the node as the data value and the tree text as the display text.
        /// </summary>
        private void FillComboBoxes()//populates the combo boxes
        {
            m_FileItemNodeList=new ArrayList();
            m_CSysNodeList=new ArrayList();
            DRARINIXTreeNode node = m_DocumnetTree.Nodes[0] as DRARINIXTreeNode;
            CCECADFeatureUtility.CollectFileItemNodesFromTree(node, m_FileItemNodeList);
            CCECADFeatureUtility.CollectCsysNodesFromTree(node, m_CSysNodeList);
            for (int iFileNum = 0; iFileNum < m_FileItemNodeList.Count; iFileNum++)
            {
                string filenodetext = ((m_FileItemNodeList[iFileNum] as FileItemNode) as UltraTreeNode).Text;
                ValueListItem vlistitem1 = new ValueListItem(m_FileItemNodeList[iFileNum], filenodetext);
                ValueListItem vlistitem2 = new ValueListItem(m_FileItemNodeList[iFileNum], filenodetext);
                ValueListItem vlistitem3 = new ValueListItem(m_FileItemNodeList[iFileNum], filenodetext);
                ccecompmovecsyscompnameComboBox.Items.Add(vlistitem1);
                ccecomptransfcompnameComboBox.Items.Add(vlistitem2);
                ccecompInSpecDircompnameComboBox.Items.Add(vlistitem3);
            }
        }

        /// <summary>
        /// Undoes the previous node's transform, resets the panel and clears the mode flags and
        /// specified direction. The key then selects the tab, the pick mode and the focus state. A
        /// key that matches no case still rolls back and clears everything but selects no tab.
        /// </summary>
        public void SetSubOption(string key, bool checkedState)
        {
            RollBackPreviousNodeTransf(prevSelectedNode);
            MakeUIReadyForNextUse();
            isInSpecDirection = null;
            isInAboutCSys = null;
            m_SpecifiedDir = null;
            switch (key)
            {
                // This key leaves both mode flags null, so in this mode the drag handlers compute
                // values but send them to no panel.
                case "Component move about C-Sys":
                    MoveCompHeaderLabel.Text = "Between co-ordinate systems";
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[0];
                    CADDocument.DisplayControl.PICK_TYPE = DRARINIX.DisplayUtility.GlUtility.PICK_POSITION.PICK_ENT;
                    MoveCompSpecDirDirectionCtrl.ClearArrow();
                    // m_FireValueChanged is false while SelectedIndex is set from code, so
                    // handlers that read it can tell this selection from a user change.
                    m_FireValueChanged = false;
                    ccecompmovecsyscompnameComboBox.SelectedIndex = 0;
                    m_FireValueChanged = true;
                    m_ControlFocusInfo = ControlFocusInfo.BetweenTwoCoordCompNameComboBox;
                    
                    break;
                case "Move/Rotate component":
                    MoveCompHeaderLabel.Text = "About co-ordinate system";
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[1];
                    CADDocument.DisplayControl.PICK_TYPE = DRARINIX.DisplayUtility.GlUtility.PICK_POSITION.PICK_ENT;
                    MoveCompSpecDirDirectionCtrl.ClearArrow();
                    m_FireValueChanged = false;
                    ccecomptransfmovetypeComboBox.SelectedIndex = 0;
                    ccecomptransfcompnameComboBox.SelectedIndex = 0;
                    m_FireValueChanged = true;
                    isInAboutCSys = true;
                    // The arrows are placed on the first file node only when at least one file
                    // node exists.
                    if (m_FileItemNodeList.Count != 0)
                    {
                        FileItemNode fileItemNode = m_FileItemNodeList[0] as FileItemNode;
                        SetMoveCompArrowPosition(fileItemNode);
                    }
                    // In about-C-Sys mode, picks are limited to geometric construct nodes.
                    SetPickFilter((int)UnifiedInterop.NODETYPE.GEOMETRIC_CONSTRUCT_NODE);
                    m_ControlFocusInfo = ControlFocusInfo.AboutCoordCompNameComboBox;
                    
                    break;
                case "In Specified Direction":
                    MoveCompHeaderLabel.Text = "In Specified Direction";
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[2];
                    CADDocument.DisplayControl.PICK_TYPE = DRARINIX.DisplayUtility.GlUtility.PICK_POSITION.PICK_ENT;
                    m_FireValueChanged = false;
                    isInSpecDirection = true;
                    ccecompInSpecDircompnameComboBox.SelectedIndex = 0;
                    MoveCompSpecDirDirectionCtrl.ClearData();
                    m_FireValueChanged = true;
                    m_ControlFocusInfo = ControlFocusInfo.InSpecifiedDirectionComboBox;
                    break;
            }
            if (m_featureDisplayNode != null
                && GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID) == true)
            {
                GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }

            // Clears the selection and refreshes the view so the deleted feature list and the
            // reset panel take effect.
            CADDocument.ClearSelectedEntities();
            CADDocument.RefreshDisplay();
        }
        #endregion

        #region ICADFeature Members

        /// <summary>
        /// A fixed feature name string returned by this ICADFeature member.
        /// </summary>
        public string GetFeatureName()
        {
            return "DRARINIXTransformations";
        }

        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Always reports that the feature UI is not docked.
        /// </summary>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        #endregion
    }
}
