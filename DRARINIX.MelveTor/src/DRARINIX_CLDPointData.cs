/*
 * Wraps a single point coordinate as a pick-data object whose reported data type is always the
 * point kind, whatever coordinate it holds.
 */
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    public class DRARINIX_CLDPointData : IPickDataObject
    {
        public Point_Coordinate Pnt = new Point_Coordinate();

        #region IPickDataObject Members
        public UnifiedInterop.PICKDATATYPE DATAOBJTYPE
        {
            get { return UnifiedInterop.PICKDATATYPE.UGPDT_GPNT; }
        }
        #endregion
    }
}
