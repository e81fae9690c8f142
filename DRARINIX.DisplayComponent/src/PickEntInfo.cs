/*
 * Holds one pick hit as a plain value: a parent ID, a data tag ID, an entity depth and the 3D
 * point where the entity was hit.
 */
using UnifiedInterop;
using DRARINIX.MathUtil;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
namespace DRARINIX.DisplayComponent
{
    public struct PickEntInfo
    {
        public int ParentID;
        public int DataTagID;
        public double EntityDepth;
        public EsPoint EntityInterSecPoint;
    }
}
