// Stand-in for Infragistics' Infragistics.Win.DrawUtility (commercial WinForms library, served by no registry).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>Drawing helpers.</summary>
    public static class DrawUtility
    {
        private static Graphics s_CachedGraphics;

        /// <summary>
        /// A Graphics for measuring: the control's when one is given, else a shared one on a
        /// 1x1 bitmap.
        /// </summary>
        public static Graphics GetCachedGraphics(Control control)
        {
            if (control != null)
            {
                return control.CreateGraphics();
            }
            if (s_CachedGraphics == null)
            {
                s_CachedGraphics = Graphics.FromImage(new Bitmap(1, 1));
            }
            return s_CachedGraphics;
        }
    }
}
