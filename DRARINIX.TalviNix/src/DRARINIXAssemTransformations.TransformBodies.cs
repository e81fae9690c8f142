/*
 * Refreshes the model tree after a transform and handles the combo-box and input events of the
 * move-component panels. TransformBodies walks file and product nodes depth-first, recomputes
 * bounding boxes for entity and tessellation children, rebuilds PMI and reference display items,
 * and collects body nodes in a list the caller supplies. FindRotation joins two frames built by
 * GetTransformationMatrixFromCoordinate into one 4x4 matrix, and RotateBody hands such a matrix to
 * Parasolid. The event handlers share prevSelectedNode, the rollback and previous matrices,
 * m_FireValueChanged and m_CompMovePlaneInfo. Most of them first undo the pending move through
 * RollBackPreviousNodeTransf, then reselect the component and reposition the move plane or arrow.
 */
using DRARINIX.TalviNix.Properties;
using System;
using System.Collections.Generic;
using PLMComponents.Parasolid.PK_.Unsafe;

using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.MelveTor.PMI;
using DRARINIX.CybeLor;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXAssemTransformations : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// RotateBody compares both constants with the class that ENTITY.ask_class reports. An
        /// entity of either class is transformed as geometry and gets a new tag, instead of being
        /// transformed as a body.
        /// </summary>
        private const int CurveClass = 3001;
        private const int SurfaceClass = 4001;

        #region  Transformations

        /// <summary>
        /// Recursive depth-first walk. A FileItemNode's box is reset to an initialized empty Box3D
        /// before its children are visited, so the boxes they push upward start from nothing
        /// instead of the old extent. rotationalMatrix is only passed on to the recursive calls.
        /// TransformedBodies gains each entity child with a valid body tag and every tessellation,
        /// facet or point-cloud child, whatever the box setting.
        /// </summary>
        private void TransformBodies(DRARINIXTreeNode node, ref double[,] rotationalMatrix, ref List<DRARINIXTreeNode> TransformedBodies)
        {
            Box3D emptyBox = new Box3D();
            emptyBox.Initialize();
            if (node is FileItemNode)
            {
                (node as FileItemNode).SetNodeBoundingBox(emptyBox);
            }
            for (int i = 0; i < node.GetChildCount(); i++)
            {
                DRARINIXTreeNode child = node.GetChild(i) as DRARINIXTreeNode;
                UnifiedInterop.NODETYPE nodeType = child.GetNodeType();
                switch (nodeType)
                {
                    case UnifiedInterop.NODETYPE.ENTITY_ITEM:
                        {
                            EntityItemNode entityNode = child as EntityItemNode;
                            // With m_PSBoxComputation on, the box comes from the transformed body;
                            // otherwise the node computes and displays its box itself.
                            if (LoadSettings.m_PSBoxComputation)
                            {
                                bool isTemporary = false;
                                int bodyTag = entityNode.GetTransformedBodyTag(ref isTemporary);
                                // A tag of zero or less means there is no body. This break leaves
                                // the switch, not the loop, so this child is skipped without being
                                // added to the list and the walk goes on.
                                if (bodyTag <= 0)
                                    break;
                                TransformedBodies.Add(child);
                                Box3D bodyBox = PsUtility.GetBoundingBox(bodyTag);
                                entityNode.SetNodeBoundingBox(bodyBox);
                                entityNode.UpdateBoundingBox(bodyBox);
                                (entityNode.Parent as FileItemNode).UpdateModifiedBoundingBox();
                                // When isTemporary comes back true, the body is deleted only after
                                // its box has been read and stored, because the box is taken from
                                // this body.
                                if (isTemporary)
                                {
                                    PsUtility.DeleteEntity(bodyTag);
                                }
                            }
                            else
                            {
                                entityNode.DisplayBBoxComputationAlone();
                            }
                        }
                        break;
                    case UnifiedInterop.NODETYPE.TESSELATION_ITEM:
                    case UnifiedInterop.NODETYPE.FACET_ITEM:
                    case UnifiedInterop.NODETYPE.POINTCLOUD_ITEM:
                        {
                            TesselationItemNode tessNode = child as TesselationItemNode;
                            // Tessellated children are added to the list before the setting is
                            // checked, unlike entity children.
                            TransformedBodies.Add(child);
                            if (LoadSettings.m_PSBoxComputation)
                            {
                                // The box is copied field by field from the data object's own box,
                                // then moved by the parent's cumulative transformation. A null
                                // transformation leaves the untransformed box in place.
                                UnifiedInterop.BoundingBox boundingBox = (tessNode.OriginalDataObject as TesselationItemObject).GetBoundingBox();
                                Box3D tessBox = new Box3D();
                                tessBox.xmax = boundingBox.XMax;
                                tessBox.xmin = boundingBox.XMin;
                                tessBox.ymax = boundingBox.YMax;
                                tessBox.ymin = boundingBox.YMin;
                                tessBox.zmax = boundingBox.ZMax;
                                tessBox.zmin = boundingBox.ZMin;
                                tessNode.SetNodeBoundingBox(tessBox);
                                double[,] cumulativeTransf = ((FileItemNode)tessNode.Parent).GetTransformation_Cum();
                                if (cumulativeTransf != null)
                                {
                                    tessNode.TransformBoundingBox(cumulativeTransf);
                                }
                                // The node's box, transformed or not, is pushed upward, and then
                                // the parent file item recomputes its modified box.
                                tessNode.UpdateBoundingBox(tessNode.GetNodeBoundingBox());
                                if (tessNode.Parent is FileItemNode)
                                {
                                    (tessNode.Parent as FileItemNode).UpdateModifiedBoundingBox();
                                }
                            }
                            else
                            {
                                tessNode.DisplayBBoxComputationAlone();
                            }
                        }
                        break;
                    // PMI and reference-geometry children only rebuild their display items; they
                    // get no box and are not added to TransformedBodies.
                    case UnifiedInterop.NODETYPE.PMI_ITEM:
                        (child as PMIItemNode).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.PMI_GENERIC_NONSEMANTIC:
                        (child as PMIGenericNonSemanticEntity).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.PMI_NOTE:
                        (child as PMINote).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.PMI_DATUM_TARGET:
                        (child as PMIDatumTarget).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.PMI_DATUM_FEATURE:
                        (child as PMIDatumFeature).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.PMI_ROUGHNESS_SYMBOL:
                        (child as PMIRoughnessSymbol).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.REF_COORDSYS:
                        (child as RefCoordSysNode).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.REF_AXIS:
                        (child as RefAxisNode).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.REF_POINT:
                        (child as ReferencePointNode).CreateDisplayItem();
                        break;
                    case UnifiedInterop.NODETYPE.REF_PLANE:
                        (child as RefPlaneNode).CreateDisplayItem();
                        break;
                    // Assembly levels recurse with the same list, so bodies from every nesting
                    // depth end up in one list. Node types not listed here are ignored.
                    case UnifiedInterop.NODETYPE.FILE_ITEM:
                    case UnifiedInterop.NODETYPE.PRODUCT_ITEM:
                        TransformBodies(child, ref rotationalMatrix, ref TransformedBodies);
                        break;
                }
            }
        }

        /// <summary>
        /// Copies the 4x4 matrix element by element into the Parasolid transform structure
        /// (matrixIiJj = rotationalMatrix[i, j]), creates a transform and applies it to the entity
        /// tagged bodyId. For bodies bodyId keeps its value. Surfaces and curves go through
        /// GEOM.transform, which yields a separate geometry tag that replaces bodyId, so callers
        /// must use the updated tag afterwards.
        /// </summary>
        private unsafe void RotateBody(ref int bodyId, ref double[,] rotationalMatrix)
        {
            TRANSF_sf_t transfData;
            transfData.matrixI0J0 = rotationalMatrix[0, 0];
            transfData.matrixI0J1 = rotationalMatrix[0, 1];
            transfData.matrixI0J2 = rotationalMatrix[0, 2];
            transfData.matrixI0J3 = rotationalMatrix[0, 3];
            transfData.matrixI1J0 = rotationalMatrix[1, 0];
            transfData.matrixI1J1 = rotationalMatrix[1, 1];
            transfData.matrixI1J2 = rotationalMatrix[1, 2];
            transfData.matrixI1J3 = rotationalMatrix[1, 3];
            transfData.matrixI2J0 = rotationalMatrix[2, 0];
            transfData.matrixI2J1 = rotationalMatrix[2, 1];
            transfData.matrixI2J2 = rotationalMatrix[2, 2];
            transfData.matrixI2J3 = rotationalMatrix[2, 3];
            transfData.matrixI3J0 = rotationalMatrix[3, 0];
            transfData.matrixI3J1 = rotationalMatrix[3, 1];
            transfData.matrixI3J2 = rotationalMatrix[3, 2];
            transfData.matrixI3J3 = rotationalMatrix[3, 3];
            TRANSF_t transf;
            TRANSF.create(&transfData, &transf);
            int localCount;
            CLASS_t entityClass;
            // The entity class decides which Parasolid call is used; 0.01 is passed as the
            // tolerance argument of both calls.
            ENTITY.ask_class((ENTITY_t)bodyId, &entityClass);
            if ((int)entityClass == SurfaceClass || (int)entityClass == CurveClass)
            {
                LOGICAL_t isExact;
                GEOM_t transformedGeom;
                GEOM.transform((GEOM_t)bodyId, transf, 0.01, &transformedGeom, &isExact);
                bodyId = (int)transformedGeom;
                return;
            }
            BODY.transform((BODY_t)bodyId, transf, 0.01, &localCount, null, null);
        }

        /// <summary>
        /// Produces destination × inverse(source). A point is first expressed in the source frame's
        /// local coordinates, then placed at the same local coordinates in the destination frame,
        /// so the source frame lands on the destination frame. The result holds translation as well
        /// as rotation. Example: source at the origin with world axes and destination with world
        /// axes at (10,0,0); the inverse of the source is identity, so the result is a pure
        /// translation by 10 along X.
        /// </summary>
        private void FindRotation(ref RefCoordSysNode sourceCoordinate, ref RefCoordSysNode destinationCoordinate, ref double[,] rotationalMatrix)
        {
            double[,] sourceMatrix = new double[4, 4];
            double[,] inverseSourceMatrix = new double[4, 4];
            GetTransformationMatrixFromCoordinate(ref sourceCoordinate, ref sourceMatrix);
            // The source matrix can be inverted only if its normal and ref direction are not
            // parallel. Parallel vectors give a zero cross product, and the frame then has no Y
            // axis.
            Matrix4X4.GetInverseMatrix(sourceMatrix, ref inverseSourceMatrix);
            double[,] destinationMatrix = new double[4, 4];
            GetTransformationMatrixFromCoordinate(ref destinationCoordinate, ref destinationMatrix);
            Matrix4X4.Product(destinationMatrix, inverseSourceMatrix, ref rotationalMatrix);
        }

        /// <summary>
        /// Builds a homogeneous frame matrix whose columns are X = ref direction, Y = normal × ref
        /// direction, Z = normal, plus the origin, all taken from the node's transformed values.
        /// The axes are used as given, so the rotation part is orthonormal only when normal and ref
        /// direction are unit length and perpendicular. Example: normal (0,0,1), ref (1,0,0) and
        /// location (5,0,0) give Y = (0,1,0), the identity rotation and translation (5,0,0).
        /// </summary>
        private void GetTransformationMatrixFromCoordinate(ref RefCoordSysNode coordinate, ref double[,] tranformationMatrix)
        {
            double[] location = coordinate.GetTransformedLocation().coord;
            double[] normal = coordinate.GetTransformedNormalDirection().coord;
            double[] refDirection = coordinate.GetTransformedRefDirection().coord;
            double[] yDirection = Vector.Cross(normal, refDirection);
            for (int i = 0; i < 3; i++)
            {
                tranformationMatrix[i, 0] = refDirection[i];
                tranformationMatrix[i, 1] = yDirection[i];
                tranformationMatrix[i, 2] = normal[i];
                tranformationMatrix[i, 3] = location[i];
            }
            // The bottom row 0 0 0 1 keeps the matrix affine, so products and inverses of these
            // frames stay homogeneous transforms.
            tranformationMatrix[3, 0] = 0d;
            tranformationMatrix[3, 1] = 0d;
            tranformationMatrix[3, 2] = 0d;
            tranformationMatrix[3, 3] = 1d;
        }

        /// <summary>
        /// For every tessellation, facet or point-cloud node in the list, deletes each GL list id
        /// the node holds for faces and edges. Null entries and other node types, such as entity
        /// items, are skipped. Nothing is rebuilt here; existing GL lists are only removed.
        /// </summary>
        private void TesselateSpecfiedBodies(List<DRARINIXTreeNode> arrBodies)
        {
            for (int i = 0; i < arrBodies.Count; i++)
            {
                DRARINIXTreeNode body = arrBodies[i];
                if (body == null)
                    continue;
                UnifiedInterop.NODETYPE nodeType = body.GetNodeType();
                if (nodeType == UnifiedInterop.NODETYPE.TESSELATION_ITEM || nodeType == UnifiedInterop.NODETYPE.FACET_ITEM || nodeType == UnifiedInterop.NODETYPE.POINTCLOUD_ITEM)
                {
                    TesselationItemNode tessNode = body as TesselationItemNode;
                    List<uint> faceList = tessNode.TESSELATED_FACELIST;
                    for (int j = 0; j < faceList.Count; j++)
                    {
                        GlUtility.DelGLListAndId(faceList[j], 1);
                    }
                    for (int j = 0; j < tessNode.TESSELATED_EDGELIST.Count; j++)
                    {
                        GlUtility.DelGLListAndId(tessNode.TESSELATED_EDGELIST[j], 1);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes the live move on the previously selected component. Any open move plane is closed
        /// first. Then the stored rollback matrix is applied to the node through
        /// UpdateNodeTransFromAndTesselate, and both matrices are cleared, so a second call does
        /// nothing until a new matrix is stored. With no stored matrix or no node, only the plane
        /// is closed.
        /// </summary>
        private void RollBackPreviousNodeTransf(DRARINIXTreeNode prevSelectedNode)
        {
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }
            if (RollBackTransformationMatrix != null && prevSelectedNode != null)
            {
                UpdateNodeTransFromAndTesselate(prevSelectedNode, RollBackTransformationMatrix, true);
                RollBackTransformationMatrix = null;
                PrevTransformationMatrix = null;
            }
        }

        #endregion Transformations

        #region Event Handlers

        /// <summary>
        /// Component combo of the move-between-coordinate-systems panel. When m_FireValueChanged is
        /// false, exactly one change is ignored and the flag is set again. A cleared selection (-1)
        /// is ignored without touching the flag.
        /// </summary>
        private void ccecompmovecsyscompnameComboBox_ValueChanged(object sender, EventArgs e)
        {
            if (ccecompmovecsyscompnameComboBox.SelectedIndex == -1)
                return;
            if (!m_FireValueChanged)
            {
                m_FireValueChanged = true;
                return;
            }
            // The old component's move is undone before the selection changes; otherwise its
            // pending transform would stay applied after the new component is picked.
            RollBackPreviousNodeTransf(prevSelectedNode);
            PrevTransformationMatrix = null;
            RollBackTransformationMatrix = null;
            CADDocument.ClearSelectedEntities();
            FileItemNode fileItemNode = m_FileItemNodeList[ccecompmovecsyscompnameComboBox.SelectedIndex] as FileItemNode;
            if (fileItemNode != null)
            {
                CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, fileItemNode));
            }
            // When the OK button is enabled, the new component is transformed at once from
            // m_SourceCSysNode to m_DestinationCSysNode, so the choice shows immediately.
            if (ccecompmovecsysOKButton.Enabled)
            {
                TransformBetweenTwoCSys(fileItemNode, m_SourceCSysNode, m_DestinationCSysNode);
            }
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Component combo of the transform-about-coordinate-system panel. Unlike the other combos,
        /// a cleared selection sets m_FireValueChanged again, so the next real selection is handled
        /// instead of ignored.
        /// </summary>
        private void ccecomptransfcompnameComboBox_ValueChanged(object sender, EventArgs e)
        {
            if (ccecomptransfcompnameComboBox.SelectedIndex == -1)
            {
                m_FireValueChanged = true;
                return;
            }
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }
            // Events are unsubscribed while the displacement fields and rotation value are reset
            // to zero, so these resets do not raise the handlers that SubscribeEvents attaches.
            // The reset happens even when the flag check below ignores this change.
            UnSubscribeEvents();
            ccecomptransfdispXEditBox.Text = ccecomptransfdispYEditBox.Text = ccecomptransfdispZEditBox.Text = "0";
            rotateSpinCtrl.ultraNumericEditor1.Value = 0;
            SubscribeEvents();
            if (!m_FireValueChanged)
            {
                m_FireValueChanged = true;
                return;
            }
            if (prevSelectedNode != null)
            {
                RollBackPreviousNodeTransf(prevSelectedNode);
            }
            PrevTransformationMatrix = null;
            RollBackTransformationMatrix = null;
            CADDocument.ClearSelectedEntities();
            FileItemNode fileItemNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
            if (fileItemNode != null)
            {
                CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, fileItemNode));
            }
            SetMoveCompArrowPosition(fileItemNode);
            SetPickFilter(40);
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Component combo of the move-in-specified-direction panel. It follows the same sequence
        /// as the about-coordinate-system combo and resets the translate and rotate spin values
        /// with events unsubscribed. A cleared selection does not set m_FireValueChanged again, and
        /// the arrow is placed only once m_SpecifiedDir exists.
        /// </summary>
        private void ccecompInSpecDircompnameComboBox_ValueChanged(object sender, EventArgs e)
        {
            if (ccecompInSpecDircompnameComboBox.SelectedIndex == -1)
                return;
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }
            UnSubscribeEvents();
            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
            SubscribeEvents();
            if (!m_FireValueChanged)
            {
                m_FireValueChanged = true;
                return;
            }
            if (prevSelectedNode != null)
            {
                RollBackPreviousNodeTransf(prevSelectedNode);
            }
            PrevTransformationMatrix = null;
            RollBackTransformationMatrix = null;
            CADDocument.ClearSelectedEntities();
            FileItemNode fileItemNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
            if (fileItemNode != null)
            {
                CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, fileItemNode));
            }
            if (m_SpecifiedDir != null)
            {
                SetMoveCompArrowPosition(fileItemNode);
            }
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Switches the specified-direction panel between translation (index 0, length units) and
        /// rotation (any other index, angle units). The current move is rolled back and both spin
        /// values are zeroed first, with events still subscribed. The move plane's m_bISVAOCreated
        /// flag is cleared before the plane is repositioned.
        /// </summary>
        private void ccecompSpecDirmovetypeComboBox_ValueChanged(object sender, EventArgs e)
        {
            RollBackPreviousNodeTransf(prevSelectedNode);
            drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
            drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
            if (m_CompMovePlaneInfo != null)
            {
                m_CompMovePlaneInfo.m_bISVAOCreated = false;
            }
            if (ccecompSpecDirmovetypeComboBox.SelectedIndex == 0)
            {
                drarinixTabControl2.SelectedTab = drarinixTabControl2.Tabs[0];
                drarinixUnitLabel1.UnitType = UnitType.Length;
                if (m_CompMovePlaneInfo != null)
                {
                    // Without m_cog the handler returns here, so the OK button state and the
                    // display are not refreshed for this change.
                    if (m_cog == null)
                        return;
                    // The point is copied into a new array, so later edits to the plane point
                    // leave m_cog unchanged.
                    double[] pointOnPlane = new double[3];
                    m_cog.CopyTo(pointOnPlane, 0);
                    m_CompMovePlaneInfo.m_PointOnPlane = pointOnPlane;
                    m_CompMovePlaneInfo.m_PlaneType = MoveCompPlane.PlaneType.SpecifiedDirection;
                    TransformMoveCompPlane(m_CompMovePlaneInfo, 0d, 90d, 90d);
                }
                else if (ccecompInSpecDircompnameComboBox.SelectedIndex != -1 && m_SpecifiedDir != null)
                {
                    // Without an open move plane, the arrow is placed on the selected component,
                    // but only when both a component and a direction are chosen.
                    FileItemNode fileItemNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                    SetMoveCompArrowPosition(fileItemNode);
                    SetPickFilter(40);
                }
            }
            else
            {
                drarinixTabControl2.SelectedTab = drarinixTabControl2.Tabs[1];
                drarinixUnitLabel1.UnitType = UnitType.Angle;
                if (m_CompMovePlaneInfo != null)
                {
                    // For rotation the plane is anchored at m_FlipArowStPnt of the direction
                    // control instead of at m_cog.
                    m_CompMovePlaneInfo.m_PointOnPlane = MoveCompSpecDirDirectionCtrl.m_FlipArowStPnt;
                    TransformMoveCompPlane(m_CompMovePlaneInfo, 0d, 90d, 90d);
                }
                else if (ccecompInSpecDircompnameComboBox.SelectedIndex != -1 && m_SpecifiedDir != null)
                {
                    FileItemNode fileItemNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                    SetMoveCompArrowPosition(fileItemNode);
                    SetPickFilter(40);
                }
            }
            EnableDisableInSpecDirOkButton();
            if (Document != null)
            {
                Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Switches the about-coordinate-system panel by move type: index 0 is translation, and 1
        /// to 3 are rotation about X, Y and Z. Any other index switches to the rotation tab but
        /// leaves arrowDir null, so the label and plane stay as they were.
        /// </summary>
        private void ccecomptransfmovetypeComboBox_ValueChanged(object sender, EventArgs e)
        {
            RollBackPreviousNodeTransf(prevSelectedNode);
            // Inputs are zeroed with events unsubscribed, so the reset does not start a move on
            // the rolled-back component.
            UnSubscribeEvents();
            rotateSpinCtrl.ultraNumericEditor1.Value = "0";
            ccecomptransfdispXEditBox.Text = "0";
            ccecomptransfdispYEditBox.Text = "0";
            ccecomptransfdispZEditBox.Text = "0";
            SubscribeEvents();
            int moveType = ccecomptransfmovetypeComboBox.SelectedIndex;
            if (moveType == 0)
            {
                moveTypeTabCtrl.SelectedTab = moveTypeTabCtrl.Tabs[0];
                ccecompTransfdispUnitLabel.UnitType = UnitType.Length;
                if (m_CompMovePlaneInfo != null)
                {
                    // The translation plane restarts at a copy of m_cog.
                    m_CompMovePlaneInfo.m_PointOnPlane = (double[])m_cog.Clone();
                }
                else if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
                {
                    FileItemNode fileItemNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                    SetMoveCompArrowPosition(fileItemNode);
                    SetPickFilter(40);
                }
            }
            else
            {
                moveTypeTabCtrl.SelectedTab = moveTypeTabCtrl.Tabs[1];
                ccecompTransfdispUnitLabel.UnitType = UnitType.Angle;
                MoveCompPlane.ArrowDir? arrowDir = null;
                switch (moveType)
                {
                    case 1:
                        rotateLabel.Text = "Rotate about X by";
                        arrowDir = MoveCompPlane.ArrowDir.X;
                        break;
                    case 2:
                        rotateLabel.Text = "Rotate about Y by";
                        arrowDir = MoveCompPlane.ArrowDir.Y;
                        break;
                    case 3:
                        rotateLabel.Text = "Rotate about Z by";
                        arrowDir = MoveCompPlane.ArrowDir.Z;
                        break;
                }
                if (arrowDir.HasValue)
                {
                    if (m_CompMovePlaneInfo != null)
                    {
                        // Rotation planes are anchored at refCsysNode's transformed location, or
                        // at the origin when refCsysNode is null.
                        double[] pointOnPlane = refCsysNode == null ? new double[3] : refCsysNode.GetTransformedLocation().coord;
                        m_CompMovePlaneInfo.m_ArrowDir = arrowDir.Value;
                        m_CompMovePlaneInfo.m_bISVAOCreated = false;
                        m_CompMovePlaneInfo.m_bIsRotation = true;
                        m_CompMovePlaneInfo.m_PointOnPlane = pointOnPlane;
                        TransformMoveCompPlane(m_CompMovePlaneInfo, 0d, 90d, 90d);
                    }
                    else if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
                    {
                        FileItemNode fileItemNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                        SetMoveCompArrowPosition(fileItemNode);
                        SetPickFilter(40);
                    }
                }
            }
            EnableDisableCompTransOkButton();
            if (Document != null)
            {
                Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Handler for the displacement and rotation inputs. If m_cog is missing, the arrow is
        /// placed on the selected component first. Nothing moves until a move plane exists.
        /// </summary>
        private void MoveValue_ValueChanged(object sender, EventArgs e)
        {
            if (m_cog == null)
            {
                FileItemNode fileItemNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                SetMoveCompArrowPosition(fileItemNode);
            }
            if (m_CompMovePlaneInfo == null)
                return;
            MoveValue_ValueChanged();
        }

        /// <summary>
        /// Recomputes the move plane's point from the current inputs, then applies the matching
        /// transform to the selected component.
        /// </summary>
        private void MoveValue_ValueChanged()
        {
            TRANSFORMTYPE transformType = GetSubOptionType();
            if (transformType == TRANSFORMTYPE.Translation)
            {
                DisplacementVector displacement = new DisplacementVector();
                ConvFactor = CADDocument.GetDisplayConverFactor();
                // Each field is parsed on its own. Text that fails to parse is reset to "0", and
                // that component keeps the value it had after DisplacementVector was constructed,
                // while the other two still apply.
                try
                {
                    displacement.xDisplacement = double.Parse(ccecomptransfdispXEditBox.Text);
                }
                catch
                {
                    ccecomptransfdispXEditBox.Text = "0";
                }
                try
                {
                    displacement.yDisplacement = double.Parse(ccecomptransfdispYEditBox.Text);
                }
                catch
                {
                    ccecomptransfdispYEditBox.Text = "0";
                }
                try
                {
                    displacement.zDisplacement = double.Parse(ccecomptransfdispZEditBox.Text);
                }
                catch
                {
                    ccecomptransfdispZEditBox.Text = "0";
                }
                m_CompMovePlaneInfo.m_PlaneType = MoveCompPlane.PlaneType.Default;
                // Offset frame: X runs along the plane's clip-face ref direction, Z opposite the
                // plane normal, and Y = ref direction × normal. This is right-handed when ref
                // direction and normal are perpendicular, and all three axes are normalized before
                // use.
                double[] cog = (double[])m_cog.Clone();
                double[] xDir = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                Vector.Normalize(ref xDir);
                double[] zDir = new double[] { -m_CompMovePlaneInfo.m_PlaneNormal[0], -m_CompMovePlaneInfo.m_PlaneNormal[1], -m_CompMovePlaneInfo.m_PlaneNormal[2] };
                double[] yDir = VectorMath.VectorCross(m_CompMovePlaneInfo.m_ClipFaceRefDir, m_CompMovePlaneInfo.m_PlaneNormal);
                Vector.Normalize(ref yDir);
                Vector.Normalize(ref zDir);
                double xDis = displacement.xDisplacement;
                double yDis = displacement.yDisplacement;
                double zDis = displacement.zDisplacement;
                // All three branches add the same sum, cog + (x·X + y·Y + z·Z) / ConvFactor, only
                // in a different order. If Dir is none of X, Y or Z, the point keeps its previous
                // value. Example: with a factor of 1000, an X entry of 50 moves the point 0.05
                // along X.
                if (Dir == MoveCompPlane.ArrowDir.X)
                {
                    for (int k = 0; k < 3; k++)
                        m_CompMovePlaneInfo.m_PointOnPlane[k] = cog[k] + xDir[k] * xDis / ConvFactor + zDir[k] * zDis / ConvFactor + yDir[k] * yDis / ConvFactor;
                }
                else if (Dir == MoveCompPlane.ArrowDir.Y)
                {
                    for (int k = 0; k < 3; k++)
                        m_CompMovePlaneInfo.m_PointOnPlane[k] = cog[k] + yDir[k] * yDis / ConvFactor + xDir[k] * xDis / ConvFactor + zDir[k] * zDis / ConvFactor;
                }
                else if (Dir == MoveCompPlane.ArrowDir.Z)
                {
                    for (int k = 0; k < 3; k++)
                        m_CompMovePlaneInfo.m_PointOnPlane[k] = cog[k] + zDir[k] * zDis / ConvFactor + xDir[k] * xDis / ConvFactor + yDir[k] * yDis / ConvFactor;
                }
            }
            else
            {
                // For rotations the plane point is refCsysNode's location, or the origin when
                // refCsysNode is null.
                m_CompMovePlaneInfo.m_PointOnPlane = refCsysNode == null ? new double[3] : refCsysNode.GetTransformedLocation().coord;
            }
            SetPickFilter(32);
            TransformMoveCompPlane(m_CompMovePlaneInfo, 0d, 90d, 90d);
            EnableDisableCompTransOkButton();
            int selectedIndex = -1;
            // The component comes from the about-coordinate-system combo when isInAboutCSys is
            // true, otherwise from the specified-direction combo when isInSpecDirection is true. A
            // null flag counts as false.
            if (isInAboutCSys.GetValueOrDefault())
            {
                selectedIndex = ccecomptransfcompnameComboBox.SelectedIndex;
            }
            else if (isInSpecDirection.GetValueOrDefault())
            {
                selectedIndex = ccecompInSpecDircompnameComboBox.SelectedIndex;
            }
            // The chosen component is transformed about m_AboutCSysNode with the same transform
            // type that selected the branch above.
            TransformAboutCSys((DRARINIXTreeNode)m_FileItemNodeList[selectedIndex], m_AboutCSysNode, transformType);
            Document.RefreshDisplay();
        }

        #endregion Event Handlers
    }
}
