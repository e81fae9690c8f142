using System.Windows.Forms;

namespace DRARINIX.LorlaLio
{
    /// <summary>The product's message windows: a caption, a header line and the message.</summary>
    public static class GeneralUI
    {
        public static void ActivateInfoMsgWnd(IWin32Window owner, string caption, string header, string message)
        {
            Show(owner, caption, header, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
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

        public static DialogResult ActivateErrorMsgWndWithYesNo(IWin32Window owner, string caption, string header, string message)
        {
            return Show(owner, caption, header, message, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
        }

        private static DialogResult Show(IWin32Window owner, string caption, string header, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            string text = string.IsNullOrEmpty(header) ? message : header + "\n\n" + message;
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
