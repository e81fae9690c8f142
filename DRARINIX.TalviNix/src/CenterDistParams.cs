/*
 * Holds the inputs for a centre-distance measurement: a case type, two extend flags, a draw flag
 * and up to four start/end point pairs stored as double arrays. ValidateParams checks that the
 * pairs the chosen case needs are set, and ReleaseMemory drops some of the point references.
 */
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Drivers;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using PLMComponents.Parasolid.PK_.Unsafe;
using System.Windows.Forms;

namespace DRARINIX.TalviNix
{
    internal class CenterDistParams
    {
        /// <summary>
        /// The case decides which point pairs ValidateParams requires; NONE never validates.
        /// </summary>
        public enum CenterDistType
        {
            NONE = 0,
            CURVE_CURVE = 1,
            LINE_CURVE = 2,
            AXIS_ONLY = 3,
        }
        public bool m_bExtend1 = true;
        public bool m_bExtend2 = true;
        public bool m_bNeedDrawSprtLnPt = true;
        /// <summary>
        /// Defaults to CURVE_CURVE, the case that needs all eight arrays, so a new object fails
        /// validation until every pair is set.
        /// </summary>
        public CenterDistType mCntDistType = CenterDistType.CURVE_CURVE;

        /// <summary>
        /// A null array means the point is not set; validation checks only for null, not the array
        /// length.
        /// </summary>
        public double[] lineStPt=null;
        public double[] lineEndPt=null;

        public double[] line2StPt=null;
        public double[] line2EndPt=null;
        public double[] axis1StPt=null;
        public double[] axis1EndPt=null;
        public double[] axis2StPt=null;
        public double[] axis2EndPt=null;

        public bool ValidateParams()
        {
            // Starts true, so a value cast into mCntDistType outside the four named cases matches
            // no case and passes.
            bool retVal = true;

            switch (mCntDistType)
            {
                case CenterDistType.NONE:
                    retVal = false;
                    break;

                case CenterDistType.CURVE_CURVE:
                    // CURVE_CURVE needs both lines and both axes, so any one of the eight arrays
                    // being null fails.
                    if (lineStPt == null 
                        || lineEndPt == null
                        || line2StPt == null
                        || line2EndPt == null
                        || axis1StPt == null
                        || axis1EndPt == null
                        || axis2StPt == null
                        || axis2EndPt == null )
                    {
                        retVal = false;
                    }
                    break;

                case CenterDistType.LINE_CURVE:
                    // LINE_CURVE uses only the first line and first axis; the second line and axis
                    // are not checked.
                    if (lineStPt == null 
                        || lineEndPt == null
                        || axis1StPt == null
                        || axis1EndPt == null)
                    {
                        retVal = false;
                    }
                    break;

                case CenterDistType.AXIS_ONLY:
                    // AXIS_ONLY needs only the first axis pair.
                    if (axis1StPt == null
                        || axis1EndPt == null)
                    {
                        retVal = false;
                    }
                    break;
            }

            return retVal;
        }
        public void ReleaseMemory()
        {
            // Because the first line and the first axis are cleared, ValidateParams returns false
            // for every case afterwards until they are set again.
            lineStPt = null; 
            lineEndPt = null; 

            
            axis1StPt = null;
            axis1EndPt = null;


            axis2StPt = null;
            axis2EndPt = null;

        }
    }
}
