// Stand-in for Infragistics' Infragistics.Win.UIElement (commercial WinForms library, served by no registry): a drawn part of a control, found by point.
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly List<UIElement> childElements = new List<UIElement>();

        public UIElement Parent { get; set; }
        public Rectangle Rect { get; set; }

        public List<UIElement> ChildElements
        {
            get { return childElements; }
        }

        /// <summary>The innermost element at the point, or null when the point is outside this element.</summary>
        public UIElement ElementFromPoint(Point point)
        {
            if (!Rect.Contains(point))
                return null;
            foreach (UIElement child in childElements)
            {
                UIElement found = child.ElementFromPoint(point);
                if (found != null)
                    return found;
            }
            return this;
        }
    }
}
