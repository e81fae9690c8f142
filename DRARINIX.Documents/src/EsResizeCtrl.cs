using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.Documents
{
    /// <summary>
    /// Lets the user move and resize a box of a publication page with the mouse: a drag on the
    /// box's border moves it (when movable), a drag on its bottom-right corner resizes it (when
    /// resizable). The helper is kept in the box's Tag; ChildControl links the boxes of a page in a
    /// chain.
    /// </summary>
    public class EsResizeCtrl : IDisposable
    {
        private const int Grip = 6;
        private readonly Control control;
        private readonly bool movable;
        private readonly bool resizable;
        private bool moving;
        private bool resizing;
        private Point lastPoint;

        public EsResizeCtrl(Control control, bool movable, bool resizable)
        {
            this.control = control;
            this.movable = movable;
            this.resizable = resizable;
            control.Tag = this;
            control.MouseDown += OnMouseDown;
            control.MouseMove += OnMouseMove;
            control.MouseUp += OnMouseUp;
        }

        /// <summary>The next box of the page's chain, or null.</summary>
        public Control ChildControl { get; set; }

        private bool OnCorner(Point p)
        {
            return resizable && p.X >= control.Width - Grip && p.Y >= control.Height - Grip;
        }

        private bool OnBorder(Point p)
        {
            return movable && (p.X < Grip || p.Y < Grip || p.X >= control.Width - Grip || p.Y >= control.Height - Grip);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            resizing = OnCorner(e.Location);
            moving = !resizing && OnBorder(e.Location);
            lastPoint = control.PointToScreen(e.Location);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point screen = control.PointToScreen(e.Location);
            int dx = screen.X - lastPoint.X;
            int dy = screen.Y - lastPoint.Y;
            if (resizing)
                control.Size = new Size(Math.Max(Grip * 2, control.Width + dx), Math.Max(Grip * 2, control.Height + dy));
            else if (moving)
                control.Location = new Point(control.Left + dx, control.Top + dy);
            else
                control.Cursor = OnCorner(e.Location) ? Cursors.SizeNWSE : OnBorder(e.Location) ? Cursors.SizeAll : Cursors.Default;
            lastPoint = screen;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            moving = resizing = false;
        }

        public void Dispose()
        {
            control.MouseDown -= OnMouseDown;
            control.MouseMove -= OnMouseMove;
            control.MouseUp -= OnMouseUp;
        }
    }
}
