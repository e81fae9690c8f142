/*
 * Builds the wizard frame in InitializeComponent. Because KeyPreview is on, the form sees Escape
 * in OnKeyDown before the focused control does, and raises EscapePressed.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// Base of the product's wizard and settings dialogs: a banner label at the left, a tab control
    /// without headers whose pages the derived dialog adds, and Previous, Next and Finish buttons
    /// whose clicks the derived dialog handles. Escape raises EscapePressed.
    /// </summary>
    public class DRARINIXWizard : Form
    {
        public delegate void EscapeHandler(object sender, KeyEventArgs e);

        public event EscapeHandler EscapePressed;

        protected DRARINIXLabel drarinixLabel1;
        protected DRARINIXTabControl drarinixTabControl1;
        protected UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        protected DRARINIXButton drarinixButtonPrev;
        protected DRARINIXButton drarinixButtonNext;
        protected DRARINIXButton drarinixButtonFinish;

        public DRARINIXWizard()
        {
            InitializeComponent();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // EscapePressed fires before base.OnKeyDown raises the form's KeyDown event.
            if (e.KeyCode == Keys.Escape && EscapePressed != null)
                EscapePressed(this, e);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// The 75-wide label sits at x 0 and the 458-wide tab control at x 75, both 320 tall. Three
        /// 75 by 25 buttons sit at y 335, 81 apart, anchored to the bottom right of a 534 by 373
        /// client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.drarinixLabel1 = new DRARINIXLabel();
            this.drarinixTabControl1 = new DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.drarinixButtonPrev = new DRARINIXButton();
            this.drarinixButtonNext = new DRARINIXButton();
            this.drarinixButtonFinish = new DRARINIXButton();
            this.SuspendLayout();
            this.drarinixLabel1.BackColor = System.Drawing.Color.White;
            this.drarinixLabel1.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(75, 320);
            this.drarinixTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.drarinixTabControl1.Location = new System.Drawing.Point(75, 0);
            this.drarinixTabControl1.Name = "drarinixTabControl1";
            this.drarinixTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.drarinixTabControl1.Size = new System.Drawing.Size(458, 320);
            this.drarinixTabControl1.Style = UltraTabControlStyle.Wizard;
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.drarinixButtonPrev.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.drarinixButtonPrev.Location = new System.Drawing.Point(287, 335);
            this.drarinixButtonPrev.Name = "drarinixButtonPrev";
            this.drarinixButtonPrev.Size = new System.Drawing.Size(75, 25);
            this.drarinixButtonPrev.Text = "< Previous";
            this.drarinixButtonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.drarinixButtonNext.Location = new System.Drawing.Point(368, 335);
            this.drarinixButtonNext.Name = "drarinixButtonNext";
            this.drarinixButtonNext.Size = new System.Drawing.Size(75, 25);
            this.drarinixButtonNext.Text = "Next >";
            this.drarinixButtonFinish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.drarinixButtonFinish.Location = new System.Drawing.Point(449, 335);
            this.drarinixButtonFinish.Name = "drarinixButtonFinish";
            this.drarinixButtonFinish.Size = new System.Drawing.Size(75, 25);
            this.drarinixButtonFinish.Text = "Finish";
            this.ClientSize = new System.Drawing.Size(534, 373);
            this.Controls.Add(this.drarinixLabel1);
            this.Controls.Add(this.drarinixTabControl1);
            this.Controls.Add(this.drarinixButtonPrev);
            this.Controls.Add(this.drarinixButtonNext);
            this.Controls.Add(this.drarinixButtonFinish);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRARINIXWizard";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
