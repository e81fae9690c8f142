// Stand-in for Infragistics' Infragistics.Win.Misc.UltraPanel (commercial WinForms library, served by no registry):
// a panel whose child controls go into its ClientArea; its preferred size is its content's, and the
// ClientArea follows its size.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraPanel : Panel, ISupportInitialize
    {
        private readonly Panel clientArea = new Panel();
        private Appearance appearance;
        /// <summary>Mono's Control.VisibleInternal, looked up once (null where there is none).</summary>
        private static readonly PropertyInfo ownVisible = typeof(Control).GetProperty("VisibleInternal", BindingFlags.NonPublic | BindingFlags.Instance);

        public UltraPanel()
        {
            clientArea.Dock = DockStyle.Fill;
            Controls.Add(clientArea);
            // An auto-sized panel takes its content's new size whenever the ClientArea lays out again.
            clientArea.Layout += (sender, e) => { if (AutoSize && Parent != null) Parent.PerformLayout(this, "Bounds"); };
        }

        /// <summary>
        /// The size that shows the ClientArea's controls, with the panel's border and padding: the
        /// extent of the placed controls and of the docked ones stacked in the order they dock (the
        /// last added first). Hidden controls take no room; those of a hidden page or tab still do.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            int dockedWidth = 0, dockedHeight = 0, width = 0, height = 0;
            for (int i = clientArea.Controls.Count - 1; i >= 0; i--)
            {
                Control child = clientArea.Controls[i];
                if (!TakesPartInLayout(child))
                    continue;
                switch (child.Dock)
                {
                    case DockStyle.Top:
                    case DockStyle.Bottom:
                        width = Math.Max(width, dockedWidth + child.Width);
                        dockedHeight += child.Height;
                        break;
                    case DockStyle.Left:
                    case DockStyle.Right:
                        height = Math.Max(height, dockedHeight + child.Height);
                        dockedWidth += child.Width;
                        break;
                    case DockStyle.Fill:
                        width = Math.Max(width, dockedWidth + child.Width);
                        height = Math.Max(height, dockedHeight + child.Height);
                        break;
                    default:
                        width = Math.Max(width, child.Right + child.Margin.Right);
                        height = Math.Max(height, child.Bottom + child.Margin.Bottom);
                        break;
                }
            }
            Size content = new Size(Math.Max(width, dockedWidth), Math.Max(height, dockedHeight));
            return content + clientArea.Padding.Size + SizeFromClientSize(Size.Empty) + Padding.Size;
        }

        /// <summary>The control's own Visible setting (Mono's VisibleInternal), whether or not its parents are shown.</summary>
        private static bool TakesPartInLayout(Control control)
        {
            return ownVisible != null ? (bool)ownVisible.GetValue(control, null) : control.Visible;
        }

        /// <summary>The ClientArea fills the panel at once, also while the panel's layout is suspended.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            clientArea.Bounds = DisplayRectangle;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The area that holds the panel's controls.</summary>
        public Panel ClientArea
        {
            get { return clientArea; }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set
            {
                appearance = value;
                if (appearance != null && !appearance.BackColor.IsEmpty)
                    BackColor = appearance.BackColor;
            }
        }

        public new UIElementBorderStyle BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; }
            set { base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public bool UseAppStyling { get; set; }
    }
}
