using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The 3D view of a CAD document: camera operations for the mouse operations, and the picked,
    /// highlighted and selected entities (each a Pair of entity id and tree node).
    /// </summary>
    public interface ICADDisplayControlBase
    {
        ICADDocument CADDOCUMENT { get; }
        bool AllowMultiSelect { get; set; }
        List<Pair> HighlightedList { get; }
        List<Pair> SelectedList { get; }
        void MakeRenderingContextCurrent();
        void RefreshDisplay();
        HybridDictionary GetPickedIDs(Point pt, int pickFilter, bool isselOther);
        void ClearHighLightedEntities();
        void ClearSelectedEntities();
        bool AddHighlightedEntity(Pair newlist);
        void AddSelectedEntity(Pair selectObj);
        void DisplaySelectedEntity(List<Pair> selectedList);
        void DisplayHighlightEntity(List<Pair> highLightList);
        void Pan(Point startPt, Point endPt);
        void Rotate(Point startPt, Point endPt);
        void Spin(Point startPt, Point endPt);
        void ZoomArea(Point startPt, Point endPt);
        void ZoomInOut(Point startPt, Point endPt);
        void ZoomAtMousePos(Point MousePoint, Boolean bIsZoomIn);
        void ZoomWheel(int NumOfPixels);
        void ZoomWheel(int NumOfPixels, Point MousePt);
        void SetCursor(Cursor cursor);
    }
}
