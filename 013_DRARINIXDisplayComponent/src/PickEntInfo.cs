using UnifiedInterop.EntityHandle;
using UnifiedInterop;
using DRARINIX.MathUtil;
using System.Windows.Forms;
using DRARINIX.MelveTor.DataManager;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteClientControl;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.Manager.PropertyGridControl;
namespace DRARINIX.DisplayComponent
{
    /// <summary>
    /// Describes one entity hit under the cursor, with its parent and data tag IDs, depth and
    /// intersection point.
    /// </summary>
    public struct PickEntInfo
    {
        public int ParentID;
        public int DataTagID;
        /// <summary>
        /// Depth of the hit along the pick, kept with each hit.
        /// </summary>
        public double EntityDepth;
        public EsPoint EntityInterSecPoint;
    }
}
