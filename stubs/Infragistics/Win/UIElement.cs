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

        /// <summary>What the element shows (a node, a cell, a column), found on it or its parents; null when none is of the type.</summary>
        public object Context { get; set; }

        public object GetContext(System.Type type)
        {
            for (UIElement element = this; element != null; element = element.Parent)
            {
                if (element.Context != null && type.IsInstanceOfType(element.Context))
                    return element.Context;
            }
            return null;
        }

        /// <summary>This element or its nearest parent of the given type, or null.</summary>
        public UIElement GetAncestor(System.Type type)
        {
            for (UIElement element = this; element != null; element = element.Parent)
                if (type.IsInstanceOfType(element))
                    return element;
            return null;
        }

        public Rectangle RectInsideBorders
        {
            get { return Rectangle.Inflate(Rect, -1, -1); }
        }

        public Rectangle ClipRect
        {
            get { return Rect; }
        }
    }
}
