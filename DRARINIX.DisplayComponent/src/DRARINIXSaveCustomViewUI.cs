/*
 * Lays out a small fixed dialog with a label, a name text box, and OK and Cancel buttons. The text
 * box and OK button are public so the owning code can read the name and attach its own handling.
 * Cancel closes the dialog itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.DisplayComponent
{
    /// <summary>
    /// The "Save Current View" dialog: a name box and OK/Cancel. The display control handles OK
    /// and closes the dialog only when the name is new.
    /// </summary>
    public class DRARINIXSaveCustomViewUI : Form
    {
        /// <summary>
        /// Public so the caller can read the entered view name after OK.
        /// </summary>
        public TextBox CurrentViewTextBox;
        /// <summary>
        /// No DialogResult is set on OK, so clicking it never closes the form; closing is left to
        /// whoever handles its Click.
        /// </summary>
        public Button OkButton;
        private Button cancelButton;
        private Label nameLabel;

        public DRARINIXSaveCustomViewUI()
        {
            nameLabel = new Label();
            CurrentViewTextBox = new TextBox();
            OkButton = new Button();
            cancelButton = new Button();
            // Layout is suspended while the controls are configured and added, and resumed at the
            // end, so that the form lays itself out only once.
            SuspendLayout();
            nameLabel.Text = "View name:";
            nameLabel.Location = new Point(12, 15);
            nameLabel.AutoSize = true;
            CurrentViewTextBox.Location = new Point(85, 12);
            CurrentViewTextBox.Size = new Size(190, 20);
            OkButton.Text = "OK";
            OkButton.Location = new Point(119, 45);
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(200, 45);
            // Unlike OK, Cancel closes the modal dialog by itself, and assigning it as
            // CancelButton also maps the Esc key to it.
            cancelButton.DialogResult = DialogResult.Cancel;
            CancelButton = cancelButton;
            ClientSize = new Size(287, 80);
            Controls.AddRange(new Control[] { nameLabel, CurrentViewTextBox, OkButton, cancelButton });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save Current View";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
