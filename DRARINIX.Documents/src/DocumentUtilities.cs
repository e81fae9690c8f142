using System;
using System.Drawing;

namespace DRARINIX.Documents
{
    /// <summary>A dragged window: its top-left corner and its size, whatever corner the drag started from.</summary>
    public class DragWindowInfo
    {
        public Point TopLeft;
        public Size WindowSize;
    }

    /// <summary>Helpers shared by the image markups and the publication pages.</summary>
    public static class DocumentUtilities
    {
        /// <summary>The window spanned by a drag from startPoint to endPoint, in any corner order.</summary>
        public static DragWindowInfo GetDragWindowSize(Point endPoint, Point startPoint)
        {
            DragWindowInfo info = new DragWindowInfo();
            info.TopLeft = new Point(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y));
            info.WindowSize = new Size(Math.Abs(endPoint.X - startPoint.X), Math.Abs(endPoint.Y - startPoint.Y));
            return info;
        }
    }
}
