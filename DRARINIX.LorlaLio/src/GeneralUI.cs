/*
 * Shows information, warning and error messages. The plain variants go through Show, which puts
 * the header above the message and calls MessageBox.Show with the chosen buttons and icon. The
 * variants with a "Do not show this message again" check box build a small modal form instead,
 * because MessageBox offers no check box. They report the box's state through an out parameter
 * once the form closes.
 */
using System.Windows.Forms;

namespace DRARINIX.LorlaLio
{
    /// <summary>The product's message windows: a caption, a header line and the message.</summary>
    public static class GeneralUI
    {
        public static void ActivateInfoMsgWnd(IWin32Window owner, string caption, string header, string message)
        {
            // The returned result is dropped, since an OK-only box has a single answer.
            Show(owner, caption, header, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// An information message that, when showDontShowAgain is set, offers a "Do not show this
        /// message again" check box; dontShowAgain tells whether it was checked.
        /// </summary>
        public static void ActivateInfoMsgWnd(IWin32Window owner, string caption, string header, string message, bool showDontShowAgain, out bool dontShowAgain)
        {
            // The using block disposes the form on exit, so check.Checked is read inside the
            // block.
            using (Form form = new Form())
            {
                Label text = new Label();
                // A null or empty header leaves just the message. Otherwise a blank line separates
                // the two, so header "Saved" and message "Done" give "Saved\n\nDone".
                text.Text = string.IsNullOrEmpty(header) ? message : header + "\n\n" + message;
                text.SetBounds(12, 12, 360, 90);
                CheckBox check = new CheckBox();
                check.Text = "Do not show this message again";
                check.SetBounds(12, 108, 250, 20);
                // A hidden check box still exists, but the user can't tick it, so its Checked
                // stays false.
                check.Visible = showDontShowAgain;
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(297, 105, 75, 23);
                form.Controls.AddRange(new Control[] { text, check, ok });
                // Enter closes the form with OK. With no CancelButton set, Escape does nothing,
                // though the title bar close box still closes the form.
                form.AcceptButton = ok;
                form.Text = caption;
                form.ClientSize = new System.Drawing.Size(384, 140);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = form.MinimizeBox = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(owner);
                // The returned flag ignores how the form was closed, and it is false whenever the
                // box wasn't offered.
                dontShowAgain = showDontShowAgain && check.Checked;
            }
        }

        public static void ActivateWarningMsgWnd(IWin32Window owner, string caption, string header, string message)
        {
            Show(owner, caption, header, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ActivateErrorMsgWnd(IWin32Window owner, string caption, string header, string message)
        {
            Show(owner, caption, header, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ActivateWarningMsgWndWithYesNo(IWin32Window owner, string caption, string header, string message)
        {
            return Show(owner, caption, header, message, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The Yes/No warning with a "Do not show this message again" check box when
        /// showDontShowAgain is set; dontShowAgain tells whether the user ticked it.
        /// </summary>
        public static DialogResult ActivateWarningMsgWndWithYesNo(IWin32Window owner, string caption, string header, string message, bool showDontShowAgain, out bool dontShowAgain)
        {
            using (Form form = new Form())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new System.Drawing.Size(380, 150);
                Label text = new Label();
                text.SetBounds(12, 12, 356, 80);
                text.Text = string.IsNullOrEmpty(header) ? message : header + "\n\n" + message;
                CheckBox check = new CheckBox();
                check.SetBounds(12, 96, 250, 20);
                check.Text = "Do not show this message again";
                check.Visible = showDontShowAgain;
                Button yes = new Button();
                yes.Text = "Yes";
                yes.DialogResult = DialogResult.Yes;
                yes.SetBounds(212, 120, 75, 25);
                Button no = new Button();
                no.Text = "No";
                no.DialogResult = DialogResult.No;
                no.SetBounds(293, 120, 75, 25);
                // Enter answers Yes and Escape answers No. Closing with the title bar box returns
                // Cancel, which callers receive as neither Yes nor No.
                form.AcceptButton = yes;
                form.CancelButton = no;
                form.Controls.AddRange(new Control[] { text, check, yes, no });
                DialogResult result = form.ShowDialog(owner);
                // The hidden box can't be ticked, so dontShowAgain is false whenever the box
                // wasn't offered, whatever the answer.
                dontShowAgain = check.Checked;
                return result;
            }
        }

        public static DialogResult ActivateErrorMsgWndWithYesNo(IWin32Window owner, string caption, string header, string message)
        {
            return Show(owner, caption, header, message, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
        }

        private static DialogResult Show(IWin32Window owner, string caption, string header, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            string text = string.IsNullOrEmpty(header) ? message : header + "\n\n" + message;
            // With YesNo the box's close button is disabled, so the result is Yes or No. The
            // OK-only boxes return OK.
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
