using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// A "please wait" window for a long operation: SetupAndShow takes the owner and message,
    /// ShowProgress (run on a thread of its own) shows the window until Finish is called.
    /// </summary>
    public class DRARINIXProcessDialog
    {
        private readonly ManualResetEvent m_finished = new ManualResetEvent(false);
        private Form m_parent;
        private string m_message = "Processing, please wait...";
        private Form m_window;

        public void SetupAndShow(Form parent)
        {
            m_parent = parent;
        }

        public void SetupAndShow(Form parent, string message)
        {
            m_parent = parent;
            if (!string.IsNullOrEmpty(message))
                m_message = message;
        }

        /// <summary>Shows the window on the calling thread until Finish.</summary>
        public void ShowProgress()
        {
            if (m_finished.WaitOne(0))
                return;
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
            window.Shown += delegate
            {
                if (m_finished.WaitOne(0))
                    window.Close();
            };
            lock (this)
                m_window = window;
            Application.Run(window);
            lock (this)
                m_window = null;
        }

        /// <summary>Closes the window, from any thread.</summary>
        public void Finish()
        {
            m_finished.Set();
            lock (this)
            {
                if (m_window != null && m_window.IsHandleCreated)
                    m_window.BeginInvoke(new MethodInvoker(m_window.Close));
            }
        }
    }
}
