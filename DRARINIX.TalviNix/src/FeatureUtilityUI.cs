/*
 * Shows a choice dialog on its first tab where the four option buttons, the Finish button and the
 * Escape key each store a UserSelectedOption in BBoxFixDir, set DialogResult to OK and close the
 * form. Callers read BBoxFixDir once the dialog has closed. It stays None unless one of those
 * paths ran. Finish and Escape act only while the first tab is selected.
 */
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.Windows.Forms;

namespace DRARINIX.TalviNix
{
    public partial class FeatureUtilityUI : DRARINIXWizard
    {
        /// <summary>
        /// Starts as None, so a form closed by any path not handled in this class reports no
        /// choice.
        /// </summary>
        private FeatureUtilityUI.UserSelectedOption bBoxFixDir = FeatureUtilityUI.UserSelectedOption.None;

        public FeatureUtilityUI()
        {
            InitializeComponent();
            // Escape goes through the wizard's EscapePressed event to
            // FeatureUtilityUI_EscapePressed, which treats it the same as Finish.
            this.EscapePressed += new DRARINIXWizard.EscapeHandler(this.FeatureUtilityUI_EscapePressed);
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the controls exist before the tab,
        /// caption and header text are set.
        /// </summary>
        public FeatureUtilityUI(string dlgName, string headerLabelText)
            : this()
        {
            this.drarinixTabControl1.SelectedTab = this.drarinixTabControl1.Tabs[0];
            this.Text = dlgName;
            this.tab1headerlabel.Text = headerLabelText;
        }

        #region Tab control common events
        // To update the buttons properly
        private void drarinixTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {

           
            // Only tab 0 is handled, where Next and Previous are hidden and Finish is relabelled
            // Clear All; other tabs leave the buttons as they were.
            if (e.Tab.Index == 0)
            {
                this.drarinixButtonNext.Visible = false;
                this.drarinixButtonPrev.Visible = false;
                this.drarinixButtonFinish.Text = "Clear All";
            }

        }
        #endregion

        #region Basic Dialog Event Handling

        private void Button_Click(object sender, EventArgs e)
        {
            // A sender that is not a DRARINIXButton gives null here and then fails on the Name
            // read.
            var b = sender as DRARINIXButton;
            // Dispatch is by control Name, so renaming a button in the designer sends its click to
            // the default case.
            switch (b.Name)
            {
                case "fixXdirButton":
                    this.BBoxFixDir = UserSelectedOption.FixX;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                case "fixZdirButton":
                    this.BBoxFixDir = UserSelectedOption.FixZ;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                case "clearXButton":
                    this.BBoxFixDir = UserSelectedOption.ClearX;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                case "clearZButton":
                    this.BBoxFixDir = UserSelectedOption.ClearZ;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                // Records None without closing, so the dialog stays open.
                default:
                    this.BBoxFixDir = UserSelectedOption.None;
                    break;
            }
        }

        private void drarinixButtonFinish_Click(object sender, EventArgs e)
        {
            // On any other tab Finish does nothing in this handler.
            if (this.drarinixTabControl1.SelectedTab == this.drarinixTabControl1.Tabs[0])
            {
                this.BBoxFixDir = UserSelectedOption.ClearAll;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void FeatureUtilityUI_EscapePressed(object sender, KeyEventArgs e)
        {
            // Escape reports ClearAll with an OK result, not a cancel.
            if (this.drarinixTabControl1.SelectedTab == this.drarinixTabControl1.Tabs[0])
            {
                this.BBoxFixDir = UserSelectedOption.ClearAll;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// The setter is public, so a caller can also preset the value before showing the dialog.
        /// </summary>
        public FeatureUtilityUI.UserSelectedOption BBoxFixDir
        {
            get { return bBoxFixDir; }
            set { bBoxFixDir = value; }
        }

        #endregion
    }
}
