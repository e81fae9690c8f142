/*
 * Creates the panel's OK, Cancel and Help buttons and routes each click to its handler method. The
 * buttons are hosted inside myDialog, which is docked to fill this control.
 */
using System;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    public partial class FeatureBase
    {
        /// <summary>The panel's OK, Cancel and Help buttons, in the dialog panel; the tools' designers place or hide them.</summary>
        protected Button Ok = new Button();
        protected Button Cancel = new Button();
        protected Button helpButton = new Button();

        public FeatureBase()
        {
            Ok.Text = "OK";
            Cancel.Text = "Cancel";
            helpButton.Text = "Help";
            Ok.Click += delegate(object sender, EventArgs e) { OkButtonClicked(); };
            Cancel.Click += delegate(object sender, EventArgs e) { CancelButtonClicked(); };
            helpButton.Click += delegate(object sender, EventArgs e) { HelpButtonClicked(); };
            myDialog.Dock = DockStyle.Fill;
            myDialog.ClientArea.Controls.Add(Ok);
            myDialog.ClientArea.Controls.Add(Cancel);
            myDialog.ClientArea.Controls.Add(helpButton);
            // myDialog joins the Controls collection after its buttons are in place, and
            // DockStyle.Fill makes it take the panel's whole client area.
            Controls.Add(myDialog);
        }
    }
}
