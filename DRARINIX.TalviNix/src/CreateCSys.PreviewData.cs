/*
 * Keeps the transform dialog's inputs consistent and turns control values into cached preview data
 * that drives redraws. Edit boxes with stray text are reset to "0", and the reset routines put
 * every control back to its defaults. Location and direction controls are parsed into
 * three-element arrays, and UpdatePreviewData copies these into the preview fields. When
 * previewing is on and any component changed, the feature display node's GL list is deleted and
 * the display refreshed. Value-changed handlers are detached around programmatic text changes so
 * that resets do not re-enter the change logic, then reattached.
 */
using System;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.CCECADControls;

namespace DRARINIX.TalviNix
{
    public partial class CreateCSys : CADFeatureBase
    {
        /// <summary>
        /// Resets the text of an edit box to "0" when it holds only a minus sign, a zero value or an invalid number.
        /// </summary>
        /// <param name="sender">sender will be of any of the EditBox</param>
        /// <param name="e"></param>
        private void EditBox_AfterExitEditMode(object sender, System.EventArgs e)
        {
            // A sender that is not a DRARINIXEditBox yields null here, and the method then does
            // nothing.
            DRARINIXEditBox editbox = sender as DRARINIXEditBox;
            if (editbox != null)
            {
                // "-" and "-0" are handled before parsing because "-" alone would make
                // double.Parse throw. The handler is detached so that writing "0" does not raise
                // Edit_BoxValueChanged.
                if (editbox.Text == "-" || editbox.Text == "-0")
                {
                    editbox.ValueChanged -= new System.EventHandler(Edit_BoxValueChanged);
                    editbox.Text = "0";
                    editbox.ValueChanged += new System.EventHandler(Edit_BoxValueChanged);
                }
                else
                {
                    try
                    {
                        // Text such as "0.000" or "-0.0" parses to zero and is rewritten as "0".
                        // Here the ValueChanged handler stays attached, so Edit_BoxValueChanged
                        // does run for this change.
                        if (double.Parse(editbox.Text) == 0.000)
                        {
                            editbox.Text = "0";
                        }
                    }
                    catch
                    {
                        // Any text double.Parse rejects lands here, for example "abc", "1.2.3" or
                        // an empty string. It is replaced by "0" without raising
                        // Edit_BoxValueChanged.
                        editbox.ValueChanged -= new System.EventHandler(Edit_BoxValueChanged);
                        editbox.Text = "0";
                        editbox.ValueChanged += new System.EventHandler(Edit_BoxValueChanged);
                    }
                }
            }
        }

        private void rotateSpinCtrl_ValueChanged(object sender, System.EventArgs e)
        {
            double rotAngle = 0.000;
            // When the angle cannot be obtained, nothing is stored, no matrix is computed and no
            // redraw happens.
            if (!GetRotationValue(ref rotAngle))
                return;

            m_dRotAngle = rotAngle;

            // The angle is stored before the matrix is computed. A failed computation leaves the
            // move button and display untouched.
            if (!ComputeMoveCopyMatrix())
                return;

            ModifyMoveButtonState();

            // The flag is forced true here, so the redraw block below always runs after a
            // successful rotation change.
            m_bNeedPreview = true;
            if (m_bNeedPreview)
            {
                // The GL list is deleted only if the display node exists and its ID still names a
                // list, which avoids deleting an invalid list.
                if (m_featureDisplayNode != null && GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);

                if (CADDocument != null)
                {
                    // Entity selections and selected tree nodes are cleared before the display
                    // refresh.
                    CADDocument.ClearSelectedEntities();
                    CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                    CADDocument.RefreshDisplay();
                }
            }
        }

        /// <summary>
        /// This function resets the edit boxes to "0".
        /// </summary>
        private void ResetEditBoxText()
        {
            // The X, Y and Z handlers are detached so that writing "0" does not trigger
            // Edit_BoxValueChanged. They are reattached at the end in the same order.
            ccecomptransfdispXEditBox.ValueChanged -= new System.EventHandler(Edit_BoxValueChanged);
            ccecomptransfdispYEditBox.ValueChanged -= new System.EventHandler(Edit_BoxValueChanged);
            ccecomptransfdispZEditBox.ValueChanged -= new System.EventHandler(Edit_BoxValueChanged);

            this.ccecomptransfdispXEditBox.Text = "0";
            this.ccecomptransfdispYEditBox.Text = "0";
            this.ccecomptransfdispZEditBox.Text = "0";
            // The rotation editor is treated the same way. Its Value is set from the string "0"
            // while rotateSpinCtrl_ValueChanged is detached, so no matrix or redraw work is done.
            rotateSpinCtrl.ultraNumericEditor1.ValueChanged -= new System.EventHandler(this.rotateSpinCtrl_ValueChanged);
            this.rotateSpinCtrl.ultraNumericEditor1.Value = "0";
            rotateSpinCtrl.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.rotateSpinCtrl_ValueChanged);

            ccecomptransfdispXEditBox.ValueChanged += new System.EventHandler(Edit_BoxValueChanged);
            ccecomptransfdispYEditBox.ValueChanged += new System.EventHandler(Edit_BoxValueChanged);
            ccecomptransfdispZEditBox.ValueChanged += new System.EventHandler(Edit_BoxValueChanged);
        }

        private void ResetControls()
        {
            // Nine info-changed handlers are detached so that ClearData and the default direction
            // assignments below do not fire preview updates. AxisLocationCtrl2 is cleared but has
            // no handler detached here.
            CsysLocationCtrl.InfoValueChangedEvent -= new System.EventHandler(CsysLocInfoValueChangedEvent);
            CsysDirectionCtrl1.InfoValueChangedEvent -= new System.EventHandler(CsysRefDirInfoValueChangedEvent);
            CsysDirectionCtrl2.InfoValueChangedEvent -= new System.EventHandler(CsysNormalInfoValueChangedEvent);
            AxisLocationCtrl.InfoValueChangedEvent -= new System.EventHandler(AxisLocInfoValueChangedEvent);
            AxisDirectionCtrl.InfoValueChangedEvent -= new System.EventHandler(AxisDirInfoValueChangedEvent);
            CreateplaneLocationCtrl.InfoValueChangedEvent -= new System.EventHandler(PlaneLocInfoValueChangedEvent);
            CreateplaneDirectionCtrl1.InfoValueChangedEvent -= new System.EventHandler(PlaneNormalInfoValueChangedEvent);
            CreateplaneDirectionCtrl2.InfoValueChangedEvent -= new System.EventHandler(PlaneRefDirInfoValueChangedEvent);
            PointTypeLocationCtrl.InfoValueChangedEvent -= new System.EventHandler(PointLocInfoValueChangedEvent);

            // After clearing, each "Ctrl1" direction control and AxisDirectionCtrl get X_Direction
            // "1", and each "Ctrl2" direction control gets Z_Direction "1".
            CsysLocationCtrl.ClearData();
            CsysDirectionCtrl1.ClearData();
            CsysDirectionCtrl1.X_Direction = "1";
            CsysDirectionCtrl2.ClearData();
            CsysDirectionCtrl2.Z_Direction = "1";
            AxisLocationCtrl.ClearData();
            AxisLocationCtrl2.ClearData();
            AxisDirectionCtrl.ClearData();
            AxisDirectionCtrl.X_Direction = "1";
            CreateplaneLocationCtrl.ClearData();
            CreateplaneDirectionCtrl1.ClearData();
            CreateplaneDirectionCtrl1.X_Direction = "1";
            CreateplaneDirectionCtrl2.ClearData();
            CreateplaneDirectionCtrl2.Z_Direction = "1";
            PointTypeLocationCtrl.ClearData();
            referencePickCtrl.ClearData();
            referenceCSysPickCtrl.ClearData();

            // Both buttons start disabled. ModifyMoveButtonState can later enable only the move
            // button.
            moveButton.Enabled = false;
            copyButton.Enabled = false;

            m_ExtLine1_StartPnt = null;
            m_ExtLine2_StartPnt = null;

            // ResetEditBoxText does its own handler detaching for the edit boxes and the rotation
            // editor.
            ResetEditBoxText();

            CsysLocationCtrl.InfoValueChangedEvent += new System.EventHandler(CsysLocInfoValueChangedEvent);
            CsysDirectionCtrl1.InfoValueChangedEvent += new System.EventHandler(CsysRefDirInfoValueChangedEvent);
            CsysDirectionCtrl2.InfoValueChangedEvent += new System.EventHandler(CsysNormalInfoValueChangedEvent);
            AxisLocationCtrl.InfoValueChangedEvent += new System.EventHandler(AxisLocInfoValueChangedEvent);
            AxisDirectionCtrl.InfoValueChangedEvent += new System.EventHandler(AxisDirInfoValueChangedEvent);
            CreateplaneLocationCtrl.InfoValueChangedEvent += new System.EventHandler(PlaneLocInfoValueChangedEvent);
            CreateplaneDirectionCtrl1.InfoValueChangedEvent += new System.EventHandler(PlaneNormalInfoValueChangedEvent);
            CreateplaneDirectionCtrl2.InfoValueChangedEvent += new System.EventHandler(PlaneRefDirInfoValueChangedEvent);
            PointTypeLocationCtrl.InfoValueChangedEvent += new System.EventHandler(PointLocInfoValueChangedEvent);

        }

        /// <summary>
        /// Returns false when a preview array required by the reference type is null. CSYS and
        /// PLANE need all three arrays, POINT needs only the location, and AXIS needs location and
        /// reference direction. NONE always fails. For example, AXIS with a null normal still
        /// returns true.
        /// </summary>
        private bool VerifyPreviewParams()
        {
            // The integer field is cast to the enum. A value matching no listed case falls to
            // default and passes.
            switch ((REFENTITYTYPE)m_nMoveCopyRefEntType)
            {
                case REFENTITYTYPE.NONE:
                    {
                        return false;
                    }
                case REFENTITYTYPE.CSYS:
                case REFENTITYTYPE.PLANE:
                    {
                        if (m_dPreviewLocation == null || m_dPreviewNormalDir == null || m_dPreviewRefDirection == null)
                            return false;
                        break;
                    }
                case (REFENTITYTYPE.POINT):
                    {
                        if (m_dPreviewLocation == null)
                            return false;
                        break;
                    }
                case (REFENTITYTYPE.AXIS):
                    {
                        if (m_dPreviewLocation == null || m_dPreviewRefDirection == null)
                            return false;
                        break;
                    }
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Copies the first three components of inputData into targetData one by one and records
        /// whether any differed. inputData must have at least three elements. A null target is
        /// allocated as zeros, so input {0,0,5} gives {0,0,5} and flags a change at index 2, while
        /// input {0,0,0} allocates but flags nothing.
        /// </summary>
        private void UpdatePreviewData(double[] inputData, ref double[] targetData)
        {
            if (inputData == null)
                return;

            bool bToBeUpdated = false;
            if (targetData == null)
                targetData = new double[3];

            for (int i = 0; i < 3; i++)
            {
                if (targetData[i] != inputData[i])
                {
                    targetData[i] = inputData[i];
                    bToBeUpdated = true;
                }
            }

            // A redraw happens only when previewing is enabled and at least one component actually
            // changed, so repeated identical values cause no refresh.
            if (m_bNeedPreview)
            {
                //refresh display for every change in preview vectors
                if (bToBeUpdated)
                {
                    if (m_featureDisplayNode != null && GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                        GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                    if (this.CADDocument != null)
                        this.Document.RefreshDisplay();
                }
            }
        }

        /// <summary>
        /// Reads X, Y and Z as strings and divides each by the display conversion factor, so with
        /// factor 25.4 an X of "50.8" becomes 2.0. If a conversion throws, the components already
        /// done keep their values and the rest stay 0. For example, an invalid Y gives {X/factor,
        /// 0, 0}, which is still passed on.
        /// </summary>
        private void UpdateLocationData(DRARINIXLocationCtrl locationCtrl)
        {
            if (locationCtrl == null)
                return;

            double[] pTempLocation = new double[3];
            double nLenConvFactor = this.CADDocument.GetDisplayConverFactor();

            try
            {
                pTempLocation[0] = System.Convert.ToDouble(locationCtrl.X_Location);
                pTempLocation[0] /= nLenConvFactor;
                pTempLocation[1] = System.Convert.ToDouble(locationCtrl.Y_Location);
                pTempLocation[1] /= nLenConvFactor;
                pTempLocation[2] = System.Convert.ToDouble(locationCtrl.Z_Location);
                pTempLocation[2] /= nLenConvFactor;
            }
            catch
            {
            }
            UpdatePreviewData(pTempLocation, ref m_dPreviewLocation);
            pTempLocation = null;

        }

        /// <summary>
        /// Builds the vector from the direction control's three strings and passes it through
        /// Vector.Normalize before storing it as the preview normal. If a component fails to
        /// convert, Normalize is skipped, and the partially filled vector is stored unnormalized.
        /// </summary>
        private void UpdateNormalData(DRARINIXDirectionCtrl dirCtrl)
        {
            if (dirCtrl == null)
                return;

            double[] pTempVector = new double[3];
            try
            {
                pTempVector[0] = System.Convert.ToDouble(dirCtrl.X_Direction);
                pTempVector[1] = System.Convert.ToDouble(dirCtrl.Y_Direction);
                pTempVector[2] = System.Convert.ToDouble(dirCtrl.Z_Direction);
                DRARINIX.MathUtil.Vector.Normalize(ref pTempVector);
            }
            catch
            {
            }
            UpdatePreviewData(pTempVector, ref m_dPreviewNormalDir);
            pTempVector = null;
        }

        /// <summary>
        /// Same parsing and normalizing as UpdateNormalData, but the result goes into the preview
        /// reference direction.
        /// </summary>
        private void UpdateRefDirData(DRARINIXDirectionCtrl dirCtrl)
        {
            if (dirCtrl == null)
                return;

            double[] pTempVector = new double[3];

            try
            {
                pTempVector[0] = System.Convert.ToDouble(dirCtrl.X_Direction);
                pTempVector[1] = System.Convert.ToDouble(dirCtrl.Y_Direction);
                pTempVector[2] = System.Convert.ToDouble(dirCtrl.Z_Direction);
                DRARINIX.MathUtil.Vector.Normalize(ref pTempVector);
            }
            catch
            {
            }
            UpdatePreviewData(pTempVector, ref m_dPreviewRefDirection);
            pTempVector = null;
        }

        /// <summary>
        /// Only ever enables the move button, never disables it. It needs a picked AXIS, PLANE,
        /// POINT or CSYS node and a nonzero displacement or angle. For example, X "0", Y "0", Z
        /// "2.5" with angle 0 enables it. Any unparsable value leaves the button as it was.
        /// </summary>
        private void ModifyMoveButtonState()
        {
            if (!moveButton.Enabled)
            {
                DRARINIXTreeNode pickedEntity = referencePickCtrl.GetPickedEntity();
                if (pickedEntity == null)
                    return;
                NODETYPE selNodeType = pickedEntity.GetNodeType();
                if (selNodeType == NODETYPE.AXIS || selNodeType == NODETYPE.PLANE ||
                       selNodeType == NODETYPE.POINT || selNodeType == NODETYPE.CSYS)
                {
                    double[] dTransformVect = new double[3];
                    double dAngle = 0.000;
                    try
                    {
                        dTransformVect[0] = System.Convert.ToDouble(ccecomptransfdispXEditBox.Text);
                        dTransformVect[1] = System.Convert.ToDouble(ccecomptransfdispYEditBox.Text);
                        dTransformVect[2] = System.Convert.ToDouble(ccecomptransfdispZEditBox.Text);
                        dAngle = System.Convert.ToDouble(rotateSpinCtrl.Value);

                        if (dTransformVect[0] != 0 ||
                            dTransformVect[1] != 0 ||
                            dTransformVect[2] != 0 ||
                            dAngle != 0)
                        {
                            moveButton.Enabled = true;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Builds a 4x4 identity matrix. Only diagonal entries are set, since a new double array
        /// already holds zeros elsewhere.
        /// </summary>
        private double[,] ConstructUnitTransfMatrix()
        {
            double[,] TransformMatrix = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (i == j)
                        TransformMatrix[i, j] = 1.000;
                }
            }
            return TransformMatrix;
        }

        /// <summary>
        /// Disposes the components container only on explicit disposal, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
