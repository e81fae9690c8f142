using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// Borderless tool window that floats over its document window. It is held inside that
    /// document's client area by clipping the cursor and correcting the move rectangle.
    /// </summary>
    public partial class FloatingFeatureForm : Form
    {
        #region DLLImports
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOVING = 0x216;
        const int WM_ENTERSIZEMOVE = 0x0231;
        public const int HT_CAPTION = 0x2;
        
        #endregion

        #region Member Variables
        public System.Drawing.Rectangle RectangleLimit;
        private System.Drawing.Rectangle ClipRectangle;
        private IFeatureUI m_Feature;
        #endregion

        #region Public Interface

        public IDocument FeatureDocument { get { return m_Feature.Document; } }
        #endregion

        #region Constructor
        public FloatingFeatureForm(IFeatureUI Feature)
        {
            InitializeComponent();
            ControlBox = false;
            ShowInTaskbar = false;
            // The document places the window, also when its handle is made again.
            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_Feature = Feature;

            Form doc = (Form)Feature.Document;
            // The limit is in screen coordinates, inset by the 3D border width on every side. With
            // a 2-pixel border, a 400x300 client area becomes 396x296, offset 2 pixels right and
            // down.
            RectangleLimit = doc.RectangleToScreen(doc.ClientRectangle);
            // The limit is screen-based, so it has to be recomputed when the main window moves.
            // This handler is removed in Dispose.
            doc.MdiParent.Move += new EventHandler(MdiParent_Move);

            int windowBorderWidth = SystemInformation.Border3DSize.Width;
            RectangleLimit.Offset(windowBorderWidth, windowBorderWidth);
            RectangleLimit.Height -= windowBorderWidth * 2;
            RectangleLimit.Width -= windowBorderWidth * 2;
        }
        #endregion

        #region Callback Functions
        void MdiParent_Move(object sender, EventArgs e)
        {
            CADDocumentBase doc = (CADDocumentBase)FeatureDocument;
            // The recomputed limit skips the border inset that the constructor applies.
            RectangleLimit = doc.RectangleToScreen(doc.ClientRectangle);
            this.Tag = "1";
            doc.SetFeatureFormPosition();
            
        }
        #endregion

        #region Overrides.
        /// <summary>
        /// F1 opens the feature's help. F11 is handed to the main window after it takes focus.
        /// Alt+F4 is swallowed so the borderless form cannot be closed by the keyboard.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F1:
                    m_Feature.HelpButtonClicked();
                    return true;                 
                case Keys.F11:
                    ((Form)FeatureDocument).MdiParent.Focus();
                    ((Form)FeatureDocument).MdiParent.PreProcessMessage(ref msg);
                    return true;
            }
            if (keyData == (Keys.Alt | Keys.F4))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// WndProc </summary>
        /// <param name="m"></param>        
        protected override void WndProc(ref Message m)
        {
            // Capture the WM_NCLButtonDown messages, to clip the child window
            // so that it is never moved out of the parent clients area - neighter
            // its part nor all of it.

            switch (m.Msg)
            {
                case WM_NCLBUTTONDOWN:
                    // The cursor is clipped so that its offset from the form's corner, applied to
                    // the limit, keeps the whole form inside. Width and height shrink by the form
                    // size for the same reason.
                    ClipRectangle.X = RectangleLimit.X + (Cursor.Position.X - this.Location.X);
                    ClipRectangle.Y = RectangleLimit.Y + (Cursor.Position.Y - this.Location.Y);
                    ClipRectangle.Width = RectangleLimit.Width - this.Width;
                    ClipRectangle.Height = RectangleLimit.Height - this.Height;
                    break;
                case WM_ENTERSIZEMOVE:
                    // The clip is applied only once the move loop starts, using the rectangle
                    // computed at button-down.
                    Cursor.Clip = ClipRectangle;
                    break;
                case WM_MOVING:
                    // If the child form is inside the limit borders, let it be..
                    RECT rect;
                    rect = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));

                    // Each edge that crosses the limit is pulled back while the form size is kept.
                    // The corrected rectangle is written back so Windows uses it for the move.
                    if (rect.Left < RectangleLimit.Left)
                    {
                        rect.Right = RectangleLimit.Left + this.Width;
                        rect.Left = RectangleLimit.Left;
                        Marshal.StructureToPtr(rect, m.LParam, true);
                    }
                    if (rect.Top < RectangleLimit.Top)
                    {
                        rect.Bottom = RectangleLimit.Top + this.Height;
                        rect.Top = RectangleLimit.Top;
                        Marshal.StructureToPtr(rect, m.LParam, true);
                    }
                    if (rect.Right > RectangleLimit.Right)
                    {
                        rect.Left = RectangleLimit.Right - this.Width;
                        rect.Right = RectangleLimit.Right;
                        Marshal.StructureToPtr(rect, m.LParam, true);
                    }
                    if (rect.Bottom > RectangleLimit.Bottom)
                    {
                        rect.Top = RectangleLimit.Bottom - this.Height;
                        rect.Bottom = RectangleLimit.Bottom;
                        Marshal.StructureToPtr(rect, m.LParam, true);
                    }
                    break;
            }
            // Every message, corrected or not, still reaches the base handler.
            base.WndProc(ref m);
        }
        #endregion

        #region Callback methods

        /// <summary>
        /// FeatureForm Mouse Down </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        public void featform_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Releasing the capture and sending a caption hit makes a left drag anywhere on the
            // client area move the window as if by its title bar.
            if (e.Button == MouseButtons.Left)
            {
                // Without user32 (Mono elsewhere than Windows) the form follows the mouse itself.
                if (!HasUser32)
                {
                    BeginManualDrag(sender as Control ?? this);
                    return;
                }
                ReleaseCapture();
                FloatingFeatureForm.SendMessage(this.Handle, FloatingFeatureForm.WM_NCLBUTTONDOWN, FloatingFeatureForm.HT_CAPTION, 0);
            }
        }
        #endregion

        #region Interface Methods
        /// <summary>
        /// False docks the form as a child control of the document. True makes it a top-level
        /// window owned by the main window, so it stays above that window.
        /// </summary>
        public void ChangeWindowProperties(bool bTobeMadeActive)
        {
            if (bTobeMadeActive == false)
            {
                this.TopLevel = false;
                WithoutControls(delegate { this.Parent = (Form)this.FeatureDocument; });
            }
            else
            {
                if (m_Feature != null)
                {
                    this.Parent = null;
                    this.TopLevel = true;
                    // Under Mono a form taken out of its parent keeps a child window under a
                    // hidden one; its handle made again as a top-level window shows it.
                    WithoutControls(this.RecreateHandle);
                    this.Owner = ((Form)this.FeatureDocument).MdiParent;  
                }
            }
        }

        /// <summary>
        /// Runs a change that makes the form's handle again (a new parent, RecreateHandle) while its
        /// controls wait outside it, keeping their own windows. Under Mono a handle made again with
        /// its controls inside leaves their controls' earlier windows in the new ones, over the live
        /// controls, and more of them at each change.
        /// </summary>
        private void WithoutControls(MethodInvoker change)
        {
            Control[] controls = new Control[Controls.Count];
            Controls.CopyTo(controls, 0);
            Controls.Clear();
            change();
            Controls.AddRange(controls);
        }
        #endregion
        #region Component Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ((Form)FeatureDocument).MdiParent.Move -= new EventHandler(MdiParent_Move);

            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FloatingFeatureForm";

        }
        #endregion

        #region Internal Data structures
        /// <summary>
        /// Same layout as the Win32 RECT read from WM_MOVING's lParam, in screen coordinates.
        /// </summary>
        public struct RECT
        {
            public int Left; // x position of upper-left corner
            public int Top; // y position of upper-left corner
            public int Right; // x position of lower-right corner
            public int Bottom; // y position of lower-right corner
        }
        #endregion
    }
}
