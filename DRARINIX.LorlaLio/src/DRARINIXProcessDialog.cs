using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// A "please wait" window for a long operation run on the UI thread. SetupAndShow takes the
    /// owner and message and shows the window; ShowProgress is started on a thread of its own
    /// and returns by itself (its callers join that thread before Finish); Finish closes the
    /// window. The callers' order is always SetupAndShow, ShowProgress's thread, the work, Join,
    /// Finish.
    /// </summary>
    public class DRARINIXProcessDialog
    {
        private Form m_parent;
        private string m_message = "Processing, please wait...";
        private Form m_window;

        public void SetupAndShow(Form parent)
        {
            SetupAndShow(parent, null);
        }

        public void SetupAndShow(Form parent, string message)
        {
            m_parent = parent;
            if (!string.IsNullOrEmpty(message))
                m_message = message;

            Form window = new Form();
            window.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            window.ControlBox = false;
            window.ShowInTaskbar = false;
            window.TopMost = true;
            window.Text = m_parent != null ? m_parent.Text : string.Empty;
            window.ClientSize = new Size(320, 70);
            window.StartPosition = FormStartPosition.CenterScreen;
            Label label = new Label();
            label.Text = m_message;
            label.SetBounds(10, 8, 300, 24);
            ProgressBar bar = new ProgressBar();
            bar.Style = ProgressBarStyle.Marquee;
            bar.SetBounds(10, 36, 300, 20);
            window.Controls.Add(label);
            window.Controls.Add(bar);
            lock (this)
                m_window = window;
            window.Show();
            // Drawn now: the work that follows keeps the UI thread from painting it later.
            window.Update();
        }

        /// <summary>
        /// The progress thread's body: the window is the UI thread's and shows a marquee, so there
        /// is nothing to step here and the thread ends at once.
        /// </summary>
        public void ShowProgress()
        {
        }

        /// <summary>Closes the window, from any thread.</summary>
        public void Finish()
        {
            Form window;
            lock (this)
            {
                window = m_window;
                m_window = null;
            }
            if (window == null || window.IsDisposed)
                return;
            if (window.InvokeRequired)
                window.BeginInvoke(new MethodInvoker(window.Close));
            else
                window.Close();
        }
    }
}
