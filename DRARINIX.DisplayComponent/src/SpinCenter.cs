/*
 * Sets the point the display control spins around, either from a pick in the 3D view or from a
 * reference node chosen in the model tree. The constructor switches the display to absolute
 * position picking and subscribes to the picked event of the vertex picking operation, with a pick
 * filter applied; End turns picking off, re-enables the select tool and unsubscribes. A pick that
 * returns at least one ID sets SpinCenterPoint to the picked 3D point, while a pick with no IDs
 * clears it. Tree selection uses the location of a reference coordinate system or a reference
 * point and ignores other node types.
 */
using DRARINIX.MathUtil;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using DRARINIX.DisplayUtility;
using DRARINIX.MelveTor;

namespace DRARINIX.DisplayComponent
{
    /// <summary>
    /// This class is for add spin center function.
    /// Spin center is static point rather than current eyes position
    /// </summary>
    public sealed class SpinCenter
    {
        #region member
        /// <summary>
        /// Shared display control whose picking mode and spin center this class changes; when it is
        /// null, setup does nothing.
        /// </summary>
        private OpenGlDisplayControl m_dispCtrl = null;       
        #endregion
        #region constructor
        public SpinCenter(OpenGlDisplayControl dispCtrl)
        {
            m_dispCtrl = dispCtrl;
            SetUpForPicking();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Set Up
        /// </summary>
        private void SetUpForPicking()
        {
            if (m_dispCtrl == null)
                return;
            m_dispCtrl.PICK_TYPE = GlUtility.PICK_POSITION.ABSOLUTE;
            // The pick operation is fetched from the display control's operation list, and the
            // cast yields null if that entry is not a Picking object.
            Picking pickObj = (m_dispCtrl.m_OperationObjList[DRARINIXOperations.PickVertices]) as Picking;
            if (pickObj != null)
            {
                int pickFilter = 239;
                pickObj.SetPickFilter(pickFilter);
                // End removes a new delegate built on the same method, which matches this one, so
                // the handler is detached.
                pickObj.eventpicked += new OnPickSelected(pickObj_eventpicked);
            }
        }
        /// <summary>
        /// End
        /// </summary>
        public void End()
        {
            if (m_dispCtrl != null)
            {
                m_dispCtrl.PICK_TYPE = GlUtility.PICK_POSITION.NONE;
                Picking pickObj = (m_dispCtrl.m_OperationObjList[DRARINIXOperations.PickVertices]) as Picking;
                // Select tool is re-enabled whether or not the pick operation is found.
                m_dispCtrl.EnableSelectTool();
                if (pickObj != null)
                    pickObj.eventpicked -= new OnPickSelected(pickObj_eventpicked);
            }
        }

        private bool pickObj_eventpicked(PickEventArgs e)
        {
            // Cleared first so that a pick which hits nothing resets the spin center to null
            // instead of leaving the previous one.
            m_dispCtrl.SpinCenterPoint = null;
            if ((e.PsIDs != null) && e.PsIDs.Count > 0)
            {
                m_dispCtrl.SpinCenterPoint = new EsPoint(e.Mouse3DPoint);
            }
            return false;
        }

        /// <summary>
        /// on item selected from model tree
        /// </summary>
        public void OnItemSelectedFromTree(DRARINIX.MelveTor.DRARINIXTreeNode pNode)
        {
            // Node types other than the two cases leave SpinCenterPoint unchanged.
            NODETYPE nodeType = pNode.GetNodeType();
            switch (nodeType)
            {
                case NODETYPE.REF_COOR_SYS:
                    {
                        RefCoordSysNode curRCSNode = (pNode as RefCoordSysNode);
                        RefCoordSysObject rcsData = (curRCSNode.OriginalDataObject) as RefCoordSysObject;
                        // The location array is passed straight to the EsPoint constructor to
                        // become the new spin center.
                        double[] rcsLocation = rcsData.GetLocation();
                        m_dispCtrl.SpinCenterPoint = new EsPoint(rcsLocation);
                    }
                    break;
                case NODETYPE.REF_POINT:
                    {
                        ReferencePointNode curRfPtNode = (pNode as ReferencePointNode);
                        ReferencePointObject rfPtData = (curRfPtNode.OriginalDataObject) as ReferencePointObject;
                        double[] rfPtLocation = rfPtData.GetLocation();
                        m_dispCtrl.SpinCenterPoint = new EsPoint(rfPtLocation);
                    }
                    break;
                default:
                    break;
            }

        }
        #endregion

    }
}
