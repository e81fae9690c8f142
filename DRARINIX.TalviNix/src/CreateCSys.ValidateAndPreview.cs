using System;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;

using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using OpenTK;
using DRARINIX.CoreProfileDisplayUtility;
using UnifiedInterop;

namespace DRARINIX.TalviNix
{
    #region Create CSys
    /// <summary>
    /// Create CSys class Create new datum entities from scratch or based on existing datum entities.
    /// </summary>
    public partial class CreateCSys : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region Private Methods

        /// <summary>
        /// Create new axis by arguments.
        /// </summary>
        /// <param name="refAxisNode">new axis 'll stored in this param</param>
        /// <param name="RootNode">RootNode</param>
        /// <param name="dLocation">input location</param>
        /// <param name="dNormalDir">input normal direction</param>
        /// <param name="colorString">refAxisNode color String</param>
        private bool CreateAxis(
            ref RefAxisNode refAxisNode,
             FileItemNode RootNode,
             double[] dLocation,
             double[] dNormalDir,
             string colorString)
        {
            // The new node takes the root data object's next ID as its name suffix, so an ID of 7
            // gives "Axis7", and that same name is stored as the node's name property.
            NODETYPE nodeType = NODETYPE.ES_REF_TYPE_AXIS;
            int axisNodeID = RootNode.GetEsDataObject().GetNextID();
            string nodeName = "Axis" + axisNodeID.ToString();
            bool isRootNodeChanged = false;
            // CreateNewNode builds the node under RootNode. The isRootNodeChanged flag it reports
            // is not read afterwards, and the `as` cast gives null if the node returned is not a
            // RefAxisNode.
            refAxisNode = CADDocument.GetMelveTorObject().CreateNewNode(RootNode, nodeType, nodeName, ref isRootNodeChanged) as RefAxisNode;
            refAxisNode.AddInternalProperty(PROPERTY.PROP_NAME, nodeName, UNITS.NONE, VALUE_TYPE.STRING);
            // A null colorString falls back to the literal RGB string below, so every axis carries
            // a colour property.
            if (colorString != null)
            {
                refAxisNode.AddInternalProperty(PROPERTY.ENTITY_COLOUR, colorString, UNITS.NONE, VALUE_TYPE.STRING);
            }
            else
            {
                refAxisNode.AddInternalProperty(PROPERTY.ENTITY_COLOUR, "RGB(0.0,0.0,0.0)", UNITS.NONE, VALUE_TYPE.STRING);
            }
            (refAxisNode.OriginalDataObject as RefAxisObject).SetLocation(dLocation);
            // Only the direction is normalized before it is stored; the location goes in as given,
            // already in internal units when it comes from CheckLocationData.
            Vector.Normalize(ref dNormalDir);
            (refAxisNode.OriginalDataObject as RefAxisObject).SetDirection(dNormalDir);
            // The display item has to exist before UpdateGLDataForNode can attach GL data to it,
            // and the node is added to the display list only after both steps, so the refresh that
            // follows draws it complete.
            refAxisNode.CreateDisplayItem();
            UpdateGLDataForNode(refAxisNode);
            CADDocument.DisplayControl.m_DisplayNodes.Add(refAxisNode);
            this.Document.RefreshDisplay();
            // The root is flagged as modified. The document state only moves to
            // CHANGES_PENDING_SAVE when it is not already pending, so a NEW_FILE_PENDING_SAVE
            // state is kept and not downgraded.
            RootNode.OriginalDataObject.ISMODIFIED = true;
            if (CADDocument.DocumentState != DOCUMENTSTATE.CHANGES_PENDING_SAVE &&
                CADDocument.DocumentState != DOCUMENTSTATE.NEW_FILE_PENDING_SAVE)
                CADDocument.DocumentState = DOCUMENTSTATE.CHANGES_PENDING_SAVE;
            // Every path that gets this far returns true; a failure partway through surfaces as an
            // exception, not as false.
            return true;
        }
        /// <summary>
        /// Create new plane by arguments.
        /// </summary>
        /// <param name="refPlaneNode">new plane 'll stored in this param</param>
        /// <param name="RootNode">RootNode</param>
        /// <param name="dLocation">input location</param>
        /// <param name="dNormal">input normal direction</param>
        /// <param name="dRefDirection">input reference direction</param>
        /// <param name="colorString">refPlaneNode color String</param>
        private bool CreatePlane(
            ref RefPlaneNode refPlaneNode,
             FileItemNode RootNode,
             double[] dLocation,
             double[] dNormal,
             double[] dRefDirection,
             string colorString)
        {
            // Same naming scheme as CreateAxis with a "DatumPlane" prefix, so an ID of 3 gives
            // "DatumPlane3"; the local keeps the axisNodeID name but holds the plane's ID.
            NODETYPE nodeType = NODETYPE.ES_REF_TYPE_PLANE;
            int axisNodeID = RootNode.GetEsDataObject().GetNextID();
            string nodeName = "DatumPlane" + axisNodeID.ToString();
            bool isRootNodeChanged = false;
            refPlaneNode = CADDocument.GetMelveTorObject().CreateNewNode(RootNode, nodeType, nodeName, ref isRootNodeChanged) as RefPlaneNode;
            refPlaneNode.AddInternalProperty(PROPERTY.PROP_NAME, nodeName, UNITS.NONE, VALUE_TYPE.STRING);
            if (colorString != null)
            {
                refPlaneNode.AddInternalProperty(PROPERTY.ENTITY_COLOUR, colorString, UNITS.NONE, VALUE_TYPE.STRING);
            }
            else
            {
                // The default colour string matches the axis default; the point method uses a
                // different literal.
                refPlaneNode.AddInternalProperty(PROPERTY.ENTITY_COLOUR, "RGB(0.0,0.0,0.0)", UNITS.NONE, VALUE_TYPE.STRING);
            }
            // The reference direction is set before the normal, and neither is normalized here, so
            // callers pass directions that IsValidPlane or CreateValidInputData have already
            // checked or rebuilt.
            RefPlaneObject planeObj = refPlaneNode.OriginalDataObject as RefPlaneObject;
            planeObj.SetLocation(dLocation);
            planeObj.SetReferenceDirection(dRefDirection);
            planeObj.SetNormalDirection(dNormal);
            // From here the steps match CreateAxis: build the display item, attach core profile GL
            // data, add the node to the display list, refresh, then update the modified and save
            // state.
            refPlaneNode.CreateDisplayItem();
            UpdateGLDataForNode(refPlaneNode);
            CADDocument.DisplayControl.m_DisplayNodes.Add(refPlaneNode);
            this.Document.RefreshDisplay();
            RootNode.OriginalDataObject.ISMODIFIED = true;
            if (CADDocument.DocumentState != DOCUMENTSTATE.CHANGES_PENDING_SAVE &&
                CADDocument.DocumentState != DOCUMENTSTATE.NEW_FILE_PENDING_SAVE)
                CADDocument.DocumentState = DOCUMENTSTATE.CHANGES_PENDING_SAVE;
            return true;
        }
        /// <summary>
        /// Create new point by arguments.
        /// </summary>
        /// <param name="refPointNode">new point 'll stored in this param</param>
        /// <param name="dLocation">input location</param>
        /// <param name="RootNode">RootNode</param>
        /// <param name="colorString">refPointNode color String</param>
        private bool CreatePoint(
            ref ReferencePointNode refPointNode,
             FileItemNode RootNode,
             double[] dLocation,
             string colorString)
        {
            // Point names follow the same pattern with a "Point" prefix, for example "Point12" for
            // ID 12.
            NODETYPE nodeType = NODETYPE.ES_REF_TYPE_POINT;
            int axisNodeID = RootNode.GetEsDataObject().GetNextID();
            string nodeName = "Point" + axisNodeID.ToString();
            bool isRootNodeChanged = false;
            refPointNode = CADDocument.GetMelveTorObject().CreateNewNode(RootNode, nodeType, nodeName, ref isRootNodeChanged) as ReferencePointNode;
            refPointNode.AddInternalProperty(PROPERTY.PROP_NAME, nodeName, UNITS.NONE, VALUE_TYPE.STRING);
            if (colorString != null)
            {
                refPointNode.AddInternalProperty(PROPERTY.ENTITY_COLOUR, colorString, UNITS.NONE, VALUE_TYPE.STRING);
            }
            else
            {
                // With no colour given, points get their own default literal, which differs from
                // the axis and plane default.
                refPointNode.AddInternalProperty(PROPERTY.ENTITY_COLOUR, "RGB(-1,-1,-1)", UNITS.NONE, VALUE_TYPE.STRING);
            }
            (refPointNode.OriginalDataObject as ReferencePointObject).SetLocation(dLocation);
            refPointNode.CreateDisplayItem();
            UpdateGLDataForNode(refPointNode);
            CADDocument.DisplayControl.m_DisplayNodes.Add(refPointNode);
            this.Document.RefreshDisplay();
            // Same save-state rule as the other Create methods: only a state that is not already
            // pending becomes CHANGES_PENDING_SAVE.
            RootNode.OriginalDataObject.ISMODIFIED = true;
            if (CADDocument.DocumentState != DOCUMENTSTATE.CHANGES_PENDING_SAVE &&
                CADDocument.DocumentState != DOCUMENTSTATE.NEW_FILE_PENDING_SAVE)
                CADDocument.DocumentState = DOCUMENTSTATE.CHANGES_PENDING_SAVE;
            return true;
        }

        /// <summary>
        /// Get The RefEntityType from label .
        /// </summary>
        /// <returns></returns>
        private REFENTITYTYPE GetRefEntityType()
        {
            // The result comes from the exact header label text, so an unknown label returns NONE.
            REFENTITYTYPE refType = REFENTITYTYPE.NONE;
            String headerText = CSysHeaderLabel.Text;
            switch (headerText)
            {
                case "New Co-ordinate System":
                    refType = REFENTITYTYPE.CSYS;
                    break;
                case "New Axis":
                    refType = REFENTITYTYPE.AXIS;
                    break;
                case "New Plane":
                    refType = REFENTITYTYPE.PLANE;
                    break;
                case "New Point":
                    refType = REFENTITYTYPE.POINT;
                    break;
                // In copy/move mode the type comes from the entity picked in referencePickCtrl.
                // NONE stays when nothing is picked or when the picked node is not one of the four
                // datum node types.
                case "Copy/Move a Reference Entity":
                    DRARINIXTreeNode pickNode = referencePickCtrl.GetPickedEntity();
                    if (pickNode == null)
                    {
                        break;
                    }
                    switch (pickNode.GetNodeType())
                    {
                        case NODETYPE.ES_REF_TYPE_CSYS:
                            {
                                refType = REFENTITYTYPE.CSYS;
                                break;
                            }
                        case NODETYPE.ES_REF_TYPE_AXIS:
                            {
                                refType = REFENTITYTYPE.AXIS;
                                break;
                            }
                        case NODETYPE.ES_REF_TYPE_PLANE:
                            {
                                refType = REFENTITYTYPE.PLANE;
                                break;
                            }
                        case NODETYPE.ES_REF_TYPE_POINT:
                            {
                                refType = REFENTITYTYPE.POINT;
                                break;
                            }
                    }
                    break;
            }
            return refType;
        }

        /// <summary>
        /// Valid input data 
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // Only coordinate systems and planes have a frame to check here; axis and point
            // previews always pass this step.
            REFENTITYTYPE refType = GetRefEntityType();
            if (refType == REFENTITYTYPE.CSYS || refType == REFENTITYTYPE.PLANE)
            {
                // The check runs on the shared preview fields, not on the text boxes, so it
                // reflects the last values stored for preview.
                if (!IsValidPlane(m_dPreviewLocation, m_dPreviewNormalDir, m_dPreviewRefDirection))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// ValidateInputData
        /// </summary>
        /// <returns> if it is valid ,return true, else return false.</returns>
        private bool ValidateInputData(bool bNeedCreateValidData)
        {
            // The three buffers start at zero and are filled in place by the Check methods; they
            // are local, so this method never writes them back to the preview fields.
            double[] Normal = new double[3] { 0, 0, 0 };
            double[] RefDirection = new double[3] { 0, 0, 0 };
            double[] Location = new double[3] { 0, 0, 0 };

            switch (GetRefEntityType())
            {
                case REFENTITYTYPE.CSYS:
                    // A failed parse or an empty field in any step rejects the whole input at
                    // once, before the next field is read.
                    if (!CheckLocationData(this.CsysLocationCtrl.X_Location, this.CsysLocationCtrl.Y_Location, this.CsysLocationCtrl.Z_Location, ref Location))
                    {
                        return false;
                    }
                    // For a coordinate system the normal comes from CsysDirectionCtrl2 and the
                    // reference direction from CsysDirectionCtrl1. The X_Direction values are
                    // strings, so the string overload is used, and that overload normalizes
                    // non-unit input.
                    if (!CheckDirectionData(this.CsysDirectionCtrl2.X_Direction, this.CsysDirectionCtrl2.Y_Direction, this.CsysDirectionCtrl2.Z_Direction, ref Normal))
                    {
                        return false;
                    }

                    if (!CheckDirectionData(this.CsysDirectionCtrl1.X_Direction, this.CsysDirectionCtrl1.Y_Direction, this.CsysDirectionCtrl1.Z_Direction, ref RefDirection))
                    {
                        return false;
                    }

                    if (IsValidPlane(Location, Normal, RefDirection))
                    {
                        return true;
                    }
                    else
                    {
                        // CreateValidInputData returns true when the rebuilt reference direction
                        // is a zero vector, so a false result means a usable perpendicular
                        // direction was produced, and it is written back into CsysDirectionCtrl1.
                        // When bNeedCreateValidData is false, an oblique frame is simply rejected.
                        if (bNeedCreateValidData && !CreateValidInputData(ref Location, ref Normal, ref RefDirection))
                        {
                            // The values written back are unit components; for normal (0,0,1) and
                            // reference (1,0,1) the boxes receive 1, 0 and 0.
                            CsysDirectionCtrl1.X_Direction = RefDirection[0].ToString();
                            CsysDirectionCtrl1.Y_Direction = RefDirection[1].ToString();
                            CsysDirectionCtrl1.Z_Direction = RefDirection[2].ToString();
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case REFENTITYTYPE.AXIS:
                    if (!CheckLocationData(this.AxisLocationCtrl.X_Location, this.AxisLocationCtrl.Y_Location, this.AxisLocationCtrl.Z_Location, ref Location))
                    {
                        return false;
                    }
                    // Combo index 0 is the two-point axis, and any other index is the
                    // location-and-direction form; the preview code tests index 1 for the
                    // direction form.
                    if (AxitTypeComboBox.SelectedIndex == 0)
                    {//2 point
                        // In the two-point form the second point is parsed into the same Location
                        // buffer, so this step only checks that it is numeric.
                        if (!CheckLocationData(this.AxisLocationCtrl2.X_Location, this.AxisLocationCtrl2.Y_Location, this.AxisLocationCtrl2.Z_Location, ref Location))
                        {
                            return false;
                        }
                    }
                    else
                    {//Location and direction.
                        // The location-and-direction form needs a direction that is a unit vector,
                        // or one that normalizes to a unit vector.
                        if (!CheckDirectionData(this.AxisDirectionCtrl.X_Direction, this.AxisDirectionCtrl.Y_Direction, this.AxisDirectionCtrl.Z_Direction, ref Normal))
                        {
                            return false;
                        }
                    }
                    break;
                case REFENTITYTYPE.PLANE:
                    if (!CheckLocationData(this.CreateplaneLocationCtrl.X_Location, this.CreateplaneLocationCtrl.Y_Location, this.CreateplaneLocationCtrl.Z_Location, ref Location))
                    {
                        return false;
                    }

                    // For a plane the roles of the two controls are the reverse of the coordinate
                    // system: CreateplaneDirectionCtrl1 supplies the normal and
                    // CreateplaneDirectionCtrl2 the reference direction.
                    if (!CheckDirectionData(this.CreateplaneDirectionCtrl1.X_Direction, this.CreateplaneDirectionCtrl1.Y_Direction, this.CreateplaneDirectionCtrl1.Z_Direction, ref Normal))
                    {
                        return false;
                    }

                    if (!CheckDirectionData(this.CreateplaneDirectionCtrl2.X_Direction, this.CreateplaneDirectionCtrl2.Y_Direction, this.CreateplaneDirectionCtrl2.Z_Direction, ref RefDirection))
                    {
                        return false;
                    }

                    if (IsValidPlane(Location, Normal, RefDirection))
                    {
                        return true;
                    }
                    else
                    {
                        // Unlike the coordinate system case, a plane always tries the
                        // perpendicular correction, whatever bNeedCreateValidData says; a false
                        // result means a non-zero corrected direction, which goes back into
                        // CreateplaneDirectionCtrl2.
                        if (!CreateValidInputData(ref Location, ref Normal, ref RefDirection))
                        {
                            CreateplaneDirectionCtrl2.X_Direction = RefDirection[0].ToString();
                            CreateplaneDirectionCtrl2.Y_Direction = RefDirection[1].ToString();
                            CreateplaneDirectionCtrl2.Z_Direction = RefDirection[2].ToString();
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case REFENTITYTYPE.POINT:
                    // A point only needs a parsable location.
                    if (!CheckLocationData(this.PointTypeLocationCtrl.X_Location, this.PointTypeLocationCtrl.Y_Location, this.PointTypeLocationCtrl.Z_Location, ref Location))
                    {
                        return false;
                    }
                    break;
            }
            // Axis and point inputs that parsed, and any entity type not in the switch such as
            // NONE, count as valid.
            return true;
        }

        /// <summary>
        /// Verify Axis direction at 2 points.
        /// </summary>
        /// <returns></returns>
        private bool ValidateTwoPointAxisDirection()
        {
            // Parsing is not guarded here, so the location fields must already hold numbers.
            // Dividing by the display factor puts both points in internal units; with a factor of
            // 1000, an entry of 25 becomes 0.025.
            double scaler_factor = CADDocument.GetDisplayConverFactor();
            EsPoint locPoint1 = new EsPoint();
            EsPoint locPoint2 = new EsPoint();
            locPoint1.X = Convert.ToDouble(this.AxisLocationCtrl.X_Location) / scaler_factor;
            locPoint1.Y = Convert.ToDouble(this.AxisLocationCtrl.Y_Location) / scaler_factor;
            locPoint1.Z = Convert.ToDouble(this.AxisLocationCtrl.Z_Location) / scaler_factor;

            locPoint2.X = Convert.ToDouble(this.AxisLocationCtrl2.X_Location) / scaler_factor;
            locPoint2.Y = Convert.ToDouble(this.AxisLocationCtrl2.Y_Location) / scaler_factor;
            locPoint2.Z = Convert.ToDouble(this.AxisLocationCtrl2.Z_Location) / scaler_factor;

            // The direction is the second point minus the first, so coincident points such as
            // (1,2,3) and (1,2,3) give a zero vector and the check fails.
            EsVector vec = locPoint2 - locPoint1;
            vec.Normalize();
            if (vec.IsZeroVector())
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Create vald input data.
        /// </summary>
        /// <param name="Location">Location.</param>
        /// <param name="Normal">Normal.</param>
        /// <param name="RefDirection">RefDirection.</param>
        /// <returns></returns>
        private bool CreateValidInputData(ref double[] Location, ref double[] Normal, ref double[] RefDirection)
        {
            // This is a two-step cross product projection. With Normal (0,0,1) and RefDirection
            // (1,0,1), normalizing gives (0.707,0,0.707); r×n is (0,-0.707,0), which normalizes to
            // (0,-1,0); then n×r gives (1,0,0), the part of the original direction that lies in
            // the plane.
            Vector.Normalize(ref Normal);
            Vector.Normalize(ref RefDirection);
            // VectorCross returns a new array, so the caller's RefDirection reference is replaced,
            // not filled in place; Normal is only normalized.
            RefDirection = VectorMath.VectorCross(RefDirection, Normal);
            Vector.Normalize(ref RefDirection);
            // Reset Reference direction to Exact Perpendicular
            RefDirection = VectorMath.VectorCross(Normal, RefDirection);
            Vector.Normalize(ref RefDirection);
            // The return value is true when the final direction is zero, which happens when
            // RefDirection was parallel to Normal because the first cross product is then zero;
            // callers treat false as success.
            return Vector.IsZeroVector(RefDirection);
        }
        /// <summary>
        /// Check if it's a valid plane,if yes ,return true.
        /// </summary>
        /// <param name="Location">Location to check.</param>
        /// <param name="Normal">Normal to check.</param>
        /// <param name="RefDirection">RefDirection to check.</param>
        /// <returns>if it's valid plane ,return true.</returns>
        private bool IsValidPlane(double[] Location, double[] Normal, double[] RefDirection)
        {
            // When a PsUtility session is valid, that library alone decides; otherwise a local
            // test with a 1e-8 tolerance is used.
            if (PsUtility.IsParasolidSessionValid())
            {
                if (PsUtility.IsValidPlaneData(Location, Normal, RefDirection))
                {
                    return true;
                }
            }
            else
            {
                // The local test ignores Location and rejects near-zero vectors first, so that a
                // zero reference direction does not pass the dot test with a dot product of 0.
                if (Vector.IsZeroVector(Normal, 0.00000001) || Vector.IsZeroVector(RefDirection, 0.00000001))
                {
                    return false;
                }

                // The two directions must be perpendicular within 1e-8: normal (0,0,1) with
                // reference (1,0,0) has dot 0 and passes, while reference (1,0,1) has dot 1 and
                // fails.
                if (Math.Abs(VectorMath.VectorDot(Normal, RefDirection)) <= 0.00000001)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Check if is valid Direction,if yes ,return axis.
        /// </summary>
        /// <param name="DirectionX">X input data to check.</param>
        /// <param name="DirectionY">Y input data to check.</param>
        /// <param name="DirectionZ">Z input data to check.</param>
        /// <param name="Normal"> output.</param>
        /// <returns>if valid Direction,return true.</returns>
        private bool CheckDirectionData(DRARINIXEditBox DirectionX, DRARINIXEditBox DirectionY, DRARINIXEditBox DirectionZ, ref double[] Normal)
        {
            // This overload reads edit boxes and accepts only input that is already a unit vector;
            // unlike the string overload it does not normalize, so (0,0,2) is rejected.
            if (DirectionX.Text.Length != 0 && DirectionY.Text.Length != 0 && DirectionZ.Text.Length != 0)
            {
                try
                {
                    Normal[0] = Convert.ToDouble(DirectionX.Text);
                    Normal[1] = Convert.ToDouble(DirectionY.Text);
                    Normal[2] = Convert.ToDouble(DirectionZ.Text);

                    if (VectorMath.IsUnitVector(Normal))
                    {
                        return true;
                    }
                    else { return false; }
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        private bool CheckDirectionData(string DirectionX, string DirectionY, string DirectionZ, ref double[] Normal)
        {
            // An empty component rejects the direction before any parsing.
            if (DirectionX.Length != 0 && DirectionY.Length != 0 && DirectionZ.Length != 0)
            {
                try
                {
                    Normal[0] = Convert.ToDouble(DirectionX);
                    Normal[1] = Convert.ToDouble(DirectionY);
                    Normal[2] = Convert.ToDouble(DirectionZ);

                    // Input that is not unit length is normalized in place and checked again, so
                    // (0,0,2) passes as (0,0,1); a zero vector stays rejected.
                    if (VectorMath.IsUnitVector(Normal))
                    {
                        return true;
                    }
                    else
                    {
                        Vector.Normalize(ref Normal);
                        if (VectorMath.IsUnitVector(Normal))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Check location data.
        /// </summary>
        /// <param name="locationX">locationX.</param>
        /// <param name="locationY">locationY.</param>
        /// <param name="locationZ">locationZ.</param>
        /// <param name="Location">Location.</param>
        /// <returns></returns>
        private bool CheckLocationData(string locationX, string locationY, string locationZ, ref double[] Location)
        {
            // All three strings must be non-empty; each parsed value is divided by the display
            // factor, which converts display units to internal units.
            if (locationX.Length != 0 && locationY.Length != 0 && locationZ.Length != 0)
            {
                double scaler_factor = CADDocument.GetDisplayConverFactor();
                try
                {
                    // If a later component fails to parse, the earlier slots of Location have
                    // already been overwritten, but the false result tells the caller to discard
                    // the buffer.
                    Location[0] = Convert.ToDouble(locationX) / scaler_factor;
                    Location[1] = Convert.ToDouble(locationY) / scaler_factor;
                    Location[2] = Convert.ToDouble(locationZ) / scaler_factor;

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #region Copy/Move a Reference Entity
        /// <summary>
        /// Create Copy/Move Preview.
        /// </summary>
        /// <returns></returns>
        private bool CreateCopyMovePreview()
        {
            // The selection check confirms that the preview fields this entity type needs are
            // present before any transform runs.
            if (!CheckMoveCopySelections())
            {
                return false;
            }
            if (m_dMoveCopyTransfMatrix == null)
            {
                return false;
            }
            Double[] tranPoint = null;
            Double[] tranVector1 = null;
            Double[] tranVector2 = null;
            //Transform location.
            if (m_dPreviewLocation != null)
            {
                // The location is transformed as a point with TransformPoint, while the directions
                // go through Vector3DTran; each input is transformed only if present, so an absent
                // field stays null in the call below.
                tranPoint = Matrix4X4.TransformPoint(m_dMoveCopyTransfMatrix, m_dPreviewLocation);
            }

            //Transform normaldirection 
            if (m_dPreviewNormalDir != null)
            {
                tranVector1 = VectorMath.Vector3DTran(m_dMoveCopyTransfMatrix, m_dPreviewNormalDir);
            }

            //Transform refdirection 
            if (m_dPreviewRefDirection != null)
            {
                tranVector2 = VectorMath.Vector3DTran(m_dMoveCopyTransfMatrix, m_dPreviewRefDirection);
            }

            // The draw result is ignored, so once the checks pass this method returns true.
            CreateDatumEntityPreview(m_nMoveCopyRefEntType, tranPoint, tranVector1, tranVector2);

            #region Release memory.
            tranPoint = null;
            tranVector1 = null;
            tranVector2 = null;
            #endregion
            return true;
        }
        #endregion
        /// <summary>
        /// Display Preview.
        /// </summary>
        /// <returns></returns>
        private bool ShowPreview()
        {
            // When previews are turned off nothing is drawn and false is returned.
            if (!m_bNeedPreview)
            {//preview is not need 
                return false;
            }
            bool rtn = false;
            // Copy/move mode draws the transformed source entity and skips ValidateData, because
            // its fields come from the picked entity and not from typed input.
            if (CSysHeaderLabel.Text == "Copy/Move a Reference Entity")
            {
                rtn = CreateCopyMovePreview();
            }
            else
            {
                if (!ValidateData())
                {
                    return false;
                }
                // The entity type is looked up again from the header label, which is the same
                // source ValidateData used just before.
                rtn = CreateDatumEntityPreview(GetRefEntityType(), m_dPreviewLocation, m_dPreviewNormalDir, m_dPreviewRefDirection);
            }

            return rtn;
        }
        /// <summary>
        /// Check selections.
        /// </summary>
        /// <returns></returns>
        private bool CheckMoveCopySelections()
        {
            // Each type needs its own fields: a point only a location, an axis a location and
            // reference direction, and a coordinate system or plane all three. NONE always fails,
            // and any other value passes.
            switch (m_nMoveCopyRefEntType)
            {
                case REFENTITYTYPE.NONE:
                    {
                        return false;
                    }
                case REFENTITYTYPE.CSYS:
                case REFENTITYTYPE.PLANE:
                    {
                        if (m_dPreviewLocation == null || m_dPreviewNormalDir == null || m_dPreviewRefDirection == null)
                        {
                            return false;
                        }
                        break;
                    }
                case REFENTITYTYPE.POINT:
                    {
                        if (m_dPreviewLocation == null)
                        {
                            return false;
                        }
                        break;
                    }
                case REFENTITYTYPE.AXIS:
                    {
                        if (m_dPreviewLocation == null || m_dPreviewRefDirection == null)
                        {
                            return false;
                        }
                        break;
                    }
            }
            return true;
        }
        /// <summary>
        /// Create and Draw New Geometry of a point,axis or a plane.
        /// </summary>
        /// <param name="refType">refType.</param>
        /// <param name="dLocation">dLocation.</param>
        /// <param name="dNormalDir">dNormalDir.</param>
        /// <param name="dRefDirection">dRefDirection.</param>
        /// <returns></returns>
        private bool CreateDatumEntityPreview(REFENTITYTYPE refType, Double[] dLocation, Double[] dNormalDir, Double[] dRefDirection)
        {
            // Every drawing path is bracketed by GlSettingsON and GLSettingsOFF so the preview
            // state is switched off again even for a type that draws nothing.
            GlUtility.GlSettingsON();
            switch (refType)
            {
                case REFENTITYTYPE.CSYS:
                    // The coordinate system is drawn at size 30 with its three axes in red, green
                    // and blue at half alpha.
                    GlUtility.DrawCoordinate(dLocation, dNormalDir, dRefDirection, 30, new float[4] { 1.0f, 0f, 0f, 0.5f }, new float[4] { 0f, 1.0f, 0, 0.5f }, new float[4] { 0f, 0f, 1.0f, 0.5f }, 1.5f, false);
                    break;
                case REFENTITYTYPE.AXIS:
                    // Copy/move always draws a copied axis from its location and direction; new
                    // axes follow the combo box, where index 1 is the location-and-direction form
                    // and other indices take the two-point path.
                    if (CSysHeaderLabel.Text == "Copy/Move a Reference Entity")
                    {
                        GlUtility.DrawAxis(dLocation, dNormalDir, 50, new float[4] { 0.625f, 0.25f, 0.25f, 1.0f }, 3.0f);
                    }
                    else
                    {
                        if (AxitTypeComboBox.SelectedIndex == 1)
                        {
                            GlUtility.DrawAxis(dLocation, dNormalDir, 50, new float[4] { 0.625f, 0.25f, 0.25f, 1.0f }, 3.0f);
                        }
                        else
                        {
                            ShowTwoPointAxis();
                        }
                    }
                    break;
                case REFENTITYTYPE.PLANE:
                    // Planes use size 25 and the same reddish colour as axes.
                    GlUtility.DrawPlane(dLocation, dNormalDir, dRefDirection, 25, new float[4] { 0.625f, 0.25f, 0.25f, 1.0f }, 1.5f, false);
                    break;
                case REFENTITYTYPE.POINT:
                    CreatePointPreview(dLocation);
                    break;
            }
            GlUtility.GLSettingsOFF();
            return true;
        }
        /// <summary>
        /// UpdateGLDataForNode 
        /// </summary>
        public void UpdateGLDataForNode(ITreeNodeInterface newlyCreateNode)
        {
            // The GL data is only attached when the display control is a CoreProfileGLControl;
            // with any other control this method does nothing.
            CoreProfileGLControl control = this.CADDocument.DisplayControl as CoreProfileGLControl;
            if (control == null)
                return;

            // The document render table is passed by ref into SetInstanceGLData together with the
            // static datum shader and an opaque black colour.
            CCEGLRenderData DRARINIX_GL_Render_Data = (control.CADRenderer as ICADGL4Operations).DocumentGLRenderTable as CCEGLRenderData;
            newlyCreateNode.SetInstanceGLData(null, control.ShaderList, control.ShaderList[ShaderProgramCategory.CORE_DRAW_SIMPLE_STATIC_DATUM_SHADER],
                        ref DRARINIX_GL_Render_Data, new float[4] { 0.0f, 0.0f, 0.0f, 1.0f });
        }

        /// <summary>
        /// Re-draw Core Profile VAO's.
        /// </summary>
        public void Redraw_CoreProfile()
        {
            // The display node's ID doubles as the GL list ID; any list left from fixed-function
            // drawing is deleted before the core profile draw.
            if (GlUtility.IsGLList((this.m_featureDisplayNode as DisplayItemNode).m_NodeID))
            {
                GlUtility.DeleteGLList((this.m_featureDisplayNode as DisplayItemNode).m_NodeID);
            }
            ICoreProfileDisplayControl control = this.CADDocument.DisplayControl as ICoreProfileDisplayControl;
            CoreProfileUtility.ShaderInputs shaderInputs = new CoreProfileUtility.ShaderInputs();
            double[] pDisplayPnt = new double[3];
            double[] pDisplayDir = new double[3];
            double[] pDisplayUp = new double[3];
            control.GetCurrentTransformation(ref pDisplayPnt, ref pDisplayDir, ref pDisplayUp);
            ScreenTransforms trans = new ScreenTransforms(pDisplayPnt, pDisplayDir, pDisplayUp);
            // The model-view and projection matrices are multiplied in this order into the
            // combined matrix the shaders receive, and the viewport covers the whole control in
            // pixels.
            shaderInputs.mvpMat = (control as CoreProfileGLControl).ModelViewMatrix * (control as CoreProfileGLControl).ProjectionMatrix;
            shaderInputs.viewport = new Vector4(0f, 0f, (float)(control as CoreProfileGLControl).Width, (float)(control as CoreProfileGLControl).Height);
            shaderInputs.shaderList = (control as CoreProfileGLControl).ShaderList;

            // The flip arrows of all five direction controls are drawn first, and the entity
            // preview is drawn after them in the same pass.
            this.CsysDirectionCtrl1.ShowFlipArrowCoreProfile(control, shaderInputs);
            this.CsysDirectionCtrl2.ShowFlipArrowCoreProfile(control, shaderInputs);
            this.AxisDirectionCtrl.ShowFlipArrowCoreProfile(control, shaderInputs);
            this.CreateplaneDirectionCtrl2.ShowFlipArrowCoreProfile(control, shaderInputs);
            this.CreateplaneDirectionCtrl1.ShowFlipArrowCoreProfile(control, shaderInputs);
            //Display the preview.
            ShowPreviewCoreProfile();
        }
        /// <summary>
        /// Display Preview Core Profile.
        /// </summary>
        /// <returns></returns>
        private bool ShowPreviewCoreProfile()
        {
            // Mirrors ShowPreview, but sends the drawing to the core profile routines.
            if (!m_bNeedPreview)
            {//preview is not need 
                return false;
            }
            bool rtn = false;
            if (CSysHeaderLabel.Text == "Copy/Move a Reference Entity")
            {
                rtn = CreateCopyMovePreviewCoreProfile();
            }
            else
            {
                if (!ValidateData())
                {
                    return false;
                }
                rtn = CreateDatumEntityPreviewCoreProfile(GetRefEntityType(), m_dPreviewLocation, m_dPreviewNormalDir, m_dPreviewRefDirection);
            }

            return rtn;
        }
        /// <summary>
        /// Create Copy/Move Preview.
        /// </summary>
        /// <returns></returns>
        private bool CreateCopyMovePreviewCoreProfile()
        {
            // Same checks and transforms as CreateCopyMovePreview; only the final draw call
            // differs.
            if (!CheckMoveCopySelections())
            {
                return false;
            }
            if (m_dMoveCopyTransfMatrix == null)
            {
                return false;
            }
            Double[] tranPoint = null;
            Double[] tranVector1 = null;
            Double[] tranVector2 = null;
            //Transform location.
            if (m_dPreviewLocation != null)
            {
                tranPoint = Matrix4X4.TransformPoint(m_dMoveCopyTransfMatrix, m_dPreviewLocation);
            }

            //Transform normaldirection 
            if (m_dPreviewNormalDir != null)
            {
                tranVector1 = VectorMath.Vector3DTran(m_dMoveCopyTransfMatrix, m_dPreviewNormalDir);
            }

            //Transform refdirection 
            if (m_dPreviewRefDirection != null)
            {
                tranVector2 = VectorMath.Vector3DTran(m_dMoveCopyTransfMatrix, m_dPreviewRefDirection);
            }

            CreateDatumEntityPreviewCoreProfile(m_nMoveCopyRefEntType, tranPoint, tranVector1, tranVector2);

            #region Release memory.
            tranPoint = null;
            tranVector1 = null;
            tranVector2 = null;
            #endregion
            return true;
        }

        /// <summary>
        /// To check weather given feature supports in CP mode or not.
        /// </summary>
        /// <returns></returns>
        public bool IsSupportedInCoreProfileMode()
        {
            // Always true: the feature reports core profile support without any condition.
            return true;
        }
        /// <summary>
        /// Create and Draw New Geometry of a point,axis or a plane Core-Profile.
        /// </summary>
        /// <param name="refType"></param>
        /// <param name="dLocation"></param>
        /// <param name="dNormalDir"></param>
        /// <param name="dRefDirection"></param>
        /// <returns></returns>
        private bool CreateDatumEntityPreviewCoreProfile(REFENTITYTYPE refType, Double[] dLocation, Double[] dNormalDir, Double[] dRefDirection)
        {
            // Shader inputs are rebuilt from the current view on every call, so the preview
            // follows the camera without any cached matrices.
            ICoreProfileDisplayControl control = this.CADDocument.DisplayControl as ICoreProfileDisplayControl;
            CoreProfileUtility.ShaderInputs shaderInputs = new CoreProfileUtility.ShaderInputs();
            double[] pDisplayPnt = new double[3];
            double[] pDisplayDir = new double[3];
            double[] pDisplayUp = new double[3];
            control.GetCurrentTransformation(ref pDisplayPnt, ref pDisplayDir, ref pDisplayUp);
            ScreenTransforms trans = new ScreenTransforms(pDisplayPnt, pDisplayDir, pDisplayUp);
            shaderInputs.mvpMat = (control as CoreProfileGLControl).ModelViewMatrix * (control as CoreProfileGLControl).ProjectionMatrix;
            shaderInputs.viewport = new Vector4(0f, 0f, (float)(control as CoreProfileGLControl).Width, (float)(control as CoreProfileGLControl).Height);
            shaderInputs.shaderList = (control as CoreProfileGLControl).ShaderList;

            // Sizes and colours match the fixed-function preview, so both display modes show the
            // same geometry.
            CoreProfileUtility.GLSettingsOn();
            switch (refType)
            {
                case REFENTITYTYPE.CSYS:
                    CoreProfileUtility.DrawCoordinateCoreProfile(control, shaderInputs, dLocation, dNormalDir, dRefDirection, 30, new float[4] { 1.0f, 0f, 0f, 0.5f }, new float[4] { 0f, 1.0f, 0, 0.5f }, new float[4] { 0f, 0f, 1.0f, 0.5f }, 1.5f, false);
                    break;
                case REFENTITYTYPE.AXIS:
                    if (CSysHeaderLabel.Text == "Copy/Move a Reference Entity")
                    {
                        CoreProfileUtility.DrawAxisCoreProfile(control, shaderInputs, dLocation, dNormalDir, 50, new float[4] { 0.625f, 0.25f, 0.25f, 1.0f }, 3.0f);
                    }
                    else
                    {
                        if (AxitTypeComboBox.SelectedIndex == 1)
                        {
                            CoreProfileUtility.DrawAxisCoreProfile(control, shaderInputs, dLocation, dNormalDir, 50, new float[4] { 0.625f, 0.25f, 0.25f, 1.0f }, 3.0f);
                        }
                        else
                        {
                            // The core profile two-point axis is drawn between the fields
                            // m_ExtLine1_StartPnt and m_ExtLine2_StartPnt and ignores the location
                            // and direction arguments.
                            CoreProfileUtility.ShowTwoPointAxisCoreProfile(control, shaderInputs, m_ExtLine1_StartPnt, m_ExtLine2_StartPnt);
                        }
                    }
                    break;
                case REFENTITYTYPE.PLANE:
                    CoreProfileUtility.DrawPlaneCoreProfile(control, shaderInputs, dLocation, dNormalDir, dRefDirection, 25, new float[4] { 0.625f, 0.25f, 0.25f, 1.0f }, 1.5f, false);
                    break;
                case REFENTITYTYPE.POINT:
                    CoreProfileUtility.DrawPointPreviewCoreProfile(control, shaderInputs, dLocation);
                    break;
            }
            CoreProfileUtility.GLSettingsOff();
            return true;
        }
        /// <summary>
        /// Create and Draw New Geometry of a point.
        /// </summary>
        /// <param name="dLocation">dLocation.</param>
        private void CreatePointPreview(Double[] dLocation)
        {
            GlUtility.ApplyVertexBeginProperty();
            float[] colorComp = null;
            // Without picked point data the location is drawn in the reddish preview colour; once
            // data has been picked it turns white.
            if (m_dPickedPointData == null)
            {
                colorComp = new float[4] { 0.625f, 0.25f, 0.25f, 1.0f };
            }
            else
            {
                colorComp = new float[4] { 1f, 1f, 1f, 1.0f };
            }
            GlUtility.DrawPoint(dLocation, colorComp, 5f);
            // For a new point with picked data, the picked position is also drawn in the reddish
            // colour so both points show at size 5.
            if (CSysHeaderLabel.Text == "New Point" && m_dPickedPointData != null)
            {
                GlUtility.DrawPoint(m_dPickedPointData, new float[4] { 0.625f, 0.25f, 0.25f, 1.0f }, 5f);
            }
            GlUtility.ApplyVertexEndProperty();
        }

        #endregion

        #region Pick Event Handling

        /// <summary>
        /// Each read of these interface properties returns a new delegate that wraps the matching
        /// handler method.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get { return new OnPickSelected(this.PickedEntity); }
        }

        OnPickValidate ICADFeature.PickValidate
        {
            get { return new OnPickValidate(this.PickedEntityValidate); }
        }

        OnPickMouseMove ICADFeature.pickMouseMoveProperty
        {
            get { return new OnPickMouseMove(this.PickMouseMoveEntities); }
        }

        public bool PickedEntity(PickEventArgs e)
        {
            // Only the first picked ID is used; it is cast to Pair and passed, with the 3D mouse
            // point, to DisplayDatumProperties.
            if (e.PsIDs.Count > 0)
            {
                Pair pair = e.PsIDs[0] as Pair;
                this.DisplayDatumProperties(pair, e.Mouse3DPoint);
            }

            // The handler returns false whether or not anything was picked.
            return false;
        }
        #endregion
    }
    #endregion
}
