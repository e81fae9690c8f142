/*
 * Turns the customized file dialog into an open dialog: it renames Open to View and adds a Quick
 * View button, an Options icon button with a hover label, and shifts the stock buttons and
 * file-type controls to make room. The constructor wires four base-class events. The load handler
 * builds and places the extra controls in a fixed order, because later steps read the handles and
 * screen rectangles of controls placed earlier. Selection and filter changes enable Quick View
 * only for file types that support it. The commit handler checks the quick-view flag set by the
 * Quick View click and can fall back to a normal open if the user agrees.
 */
using DRARINIX.EnSuiteUIUtility;
using System;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.LorlaLio;

namespace DRARINIX.Express3D
{
    class OpenFileDialogwithOptionButton : CustomizedFileDialog
    {
        /// <summary>
        /// Supplies the application name for messages and is cast to Express3DClass when Options is
        /// clicked.
        /// </summary>
        private IAppInterface m_appInterface;
        private Button m_OptionBtn = null;
        private Button m_QuickviewBtn = null;
        private Label toolTipLabel = null;
        /// <summary>
        /// Set to true only by the Quick View click, cleared in the commit handler when the chosen
        /// type lacks quick-view support, and exposed through IsQuickView.
        /// </summary>
        private bool m_IsQuickView;

        public OpenFileDialogwithOptionButton(IAppInterface appInterface)
        {
            m_appInterface = appInterface;
            this.SetFileDialogOption = FILEDIALOGOPTION.FD_None;
            this.FilterComboboxEventHandler += OpenFileDialogwithOptionButton_FilterComboboxEventHandler;
            this.SelectionChanged += OpenFileDialogwithOptionButton_SelectionChanged;
            this.CommitEventHandler += OpenFileDialogwithOptionButton_CommitEventHandler;
            this.LoadEventHandler += OpenFileDialogwithOptionButton_LoadEventHandler;
        }

        #region Properties
        public bool IsQuickView
        {
            get { return m_IsQuickView; }
        }
        #endregion

        /// <summary>
        /// Runs on commit with the chosen file name. It returns false only when Quick View was
        /// requested, the file's filter type does not support it, and the user answers No to
        /// opening normally. Both ways of declining quick view clear the flag, so the next commit
        /// is treated as a normal open.
        /// </summary>
        bool OpenFileDialogwithOptionButton_CommitEventHandler(string mFileName)
        {
            if (m_IsQuickView)
            {
                string mFileFilter = FileDialogs.GetInputFileFilterName(mFileName);
                bool isQuickviewMode = FileDialogs.GetQuickViewMode(mFileFilter);
                if (isQuickviewMode)
                    return true;
                else
                {
                    string mQuestionmessage = "Quick View option is not supported for the selected file type." +
                                               "Do you want to open the file in normal mode?";
                    DialogResult dialogResult = MessageBox.Show(mQuestionmessage, "Open", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        m_IsQuickView = false;
                        return true;
                    }
                    m_IsQuickView = false;
                    return false;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// Acts on a filter change only while no file name is entered, enabling Quick View by the
        /// selected filter text. The null check covers changes that arrive before the load handler
        /// has created the button.
        /// </summary>
        void OpenFileDialogwithOptionButton_FilterComboboxEventHandler(int m_FilterComboHandle)
        {
            if (m_QuickviewBtn != null && FileName == string.Empty)
            {
                bool isQuickviewMode = FileDialogs.GetQuickViewMode(base.SelectedTextofSaveAsType);
                this.m_QuickviewBtn.Enabled = isQuickviewMode;
            }
        }

        /// <summary>
        /// Re-evaluates Quick View from the selected path's filter type, so the button follows the
        /// current selection.
        /// </summary>
        void OpenFileDialogwithOptionButton_SelectionChanged(string path)
        {
            if (m_QuickviewBtn != null)
            {      
                string mFileFilter = FileDialogs.GetInputFileFilterName(path);
                bool isQuickviewMode = FileDialogs.GetQuickViewMode(mFileFilter);
                this.m_QuickviewBtn.Enabled = isQuickviewMode;
            }
        }

        /// <summary>
        /// Order matters here. The Quick View button must exist before MoveCancelButton and
        /// OffsetControls read its handle, and OffsetControls has no null check. The Options button
        /// and its label are placed from the Open button's rectangle after OffsetControls has
        /// shifted it.
        /// </summary>
        void OpenFileDialogwithOptionButton_LoadEventHandler(int parent)
        {
            this.ResizeOpenDialog(parent,0,23);
            this.ChangeOpenButtonText(parent);
            this.SetQuickViewButton(parent);
            this.MoveCancelButton(parent);
            this.OffsetControls(parent);
            this.SetOptionsButton(parent);
            this.SettooltipforOptionsButton(parent);
        }

        /// <summary>
        /// Grows the dialog from its current screen rectangle. With the call above (0, 23), a
        /// window whose bottom is 600 ends at 623, adding one 23-pixel button row and leaving the
        /// width unchanged.
        /// </summary>
        void ResizeOpenDialog(int parent, int xOffset, int yOffset)
        {
            RECT mParentRect = new RECT();
            CustomizedFileDialog.GetWindowRect(parent, ref mParentRect);
            mParentRect.Right = mParentRect.Right + xOffset;
            mParentRect.Bottom = mParentRect.Bottom + yOffset;
            this.ReSizeDialog(mParentRect);
        }

        void ChangeOpenButtonText(int parent)
        {
            // Only the caption changes; the ampersand gives the button an Alt+V mnemonic.
            this.SetControlText((int)FileDialogCntrlID.BUTTON_OPEN, "&View");
        }
        #region Button Actions
        void SetQuickViewButton(int parent)
        {
            m_QuickviewBtn = new Button();
            m_QuickviewBtn.Name = "quickViewButton";
            m_QuickviewBtn.Text = "&Quick View";
            m_QuickviewBtn.Click += new EventHandler(quickViewButton_Click);
            // Starts 4 pixels below the Open button's bottom edge, then converts to the dialog's
            // client coordinates because GetWindowRect reports screen positions.
            int mopenBtnhandle = GetDlgItem(parent, (int)FileDialogCntrlID.BUTTON_OPEN);
            RECT mOpenbtnRect = new RECT();
            CustomizedFileDialog.GetWindowRect(mopenBtnhandle, ref mOpenbtnRect);
            POINT topleftpoint = new POINT();
            topleftpoint.X = mOpenbtnRect.Left;
            topleftpoint.Y = mOpenbtnRect.Bottom + 4;
            CustomizedFileDialog.ScreenToClient(parent, ref topleftpoint);
            System.Drawing.Size mSize = new System.Drawing.Size(75, 23);
            this.SetControl(m_QuickviewBtn, topleftpoint, mSize);
        }

        void MoveCancelButton(int parent)
        {
            // Returns early when the Quick View button was not created, leaving Cancel where it
            // is.
            if (m_QuickviewBtn == null)
                return;
            // Places Cancel 4 pixels below Quick View, so Open, Quick View and Cancel stack
            // vertically with equal 4-pixel gaps.
            int mControlPtr = (int)m_QuickviewBtn.Handle;
            RECT mPrintBtnRect = new RECT();
            GetWindowRect(mControlPtr, ref mPrintBtnRect);
            POINT topleftpoint = new POINT();
            topleftpoint.X = mPrintBtnRect.Left;
            topleftpoint.Y = mPrintBtnRect.Bottom + 4;
            this.MoveControl((int)FileDialogCntrlID.BUTTON_CANCEL, topleftpoint);
        }

         /// <summary>
         /// Shifts Cancel, Open, Quick View, the file-type label and the file-type combo up and
         /// left from their current window rectangles. The shared RECT is re-read just before each
         /// move, so no control uses another control's position.
         /// </summary>
         void OffsetControls(int parent)
         {
             RECT mControlRect = new RECT(); 
             int mCancelBtnhandle = GetDlgItem(parent, (int)FileDialogCntrlID.BUTTON_CANCEL);
             CustomizedFileDialog.GetWindowRect(mCancelBtnhandle, ref mControlRect);
             POINT topLeft = new POINT();
             // For example, a button with Left 500 and Bottom 300 gets the top-left point (465,
             // 277): 35 pixels left of its left edge and 23 above its bottom edge.
             topLeft.X = mControlRect.Left - 35;
             topLeft.Y = mControlRect.Bottom - 23;
             this.MoveControl((int)FileDialogCntrlID.BUTTON_CANCEL, topLeft);
             
             int mOpenBtnhandle = GetDlgItem(parent, (int)FileDialogCntrlID.BUTTON_OPEN);
             CustomizedFileDialog.GetWindowRect(mOpenBtnhandle, ref mControlRect);
             topLeft.X = mControlRect.Left - 35;
             topLeft.Y = mControlRect.Bottom - 23;
             this.MoveControl((int)FileDialogCntrlID.BUTTON_OPEN, topLeft);

             int mQuickviewBtnhandle = (int)m_QuickviewBtn.Handle;
             CustomizedFileDialog.GetWindowRect(mQuickviewBtnhandle, ref mControlRect);
             topLeft.X = mControlRect.Left - 35;
             topLeft.Y = mControlRect.Bottom - 23;
             this.MoveControl((int)m_QuickviewBtn.Handle , topLeft);

             int mComboLabelZhandle = GetDlgItem(parent, (int)FileDialogCntrlID.COMBO_FILETYPELABEL);
             CustomizedFileDialog.GetWindowRect(mComboLabelZhandle, ref mControlRect);
             // The file-type label and combo use a smaller offset, 20 pixels both left and up.
             topLeft.X = mControlRect.Left - 20;
             topLeft.Y = mControlRect.Bottom - 20;
             this.MoveControl((int)FileDialogCntrlID.COMBO_FILETYPELABEL, topLeft);

             int mComboFilehandle = GetDlgItem(parent, (int)FileDialogCntrlID.COMBO_FILETYPE);
             CustomizedFileDialog.GetWindowRect(mComboFilehandle, ref mControlRect);
             topLeft.X = mControlRect.Left - 20;
             topLeft.Y = mControlRect.Bottom - 20;
             this.MoveControl((int)FileDialogCntrlID.COMBO_FILETYPE, topLeft);
         }

        /// <summary>
        /// Anchors the 23-by-23 icon button 12 pixels right of the Open button's right edge, level
        /// with its top. Because it runs after OffsetControls, it follows Open's shifted position.
        /// </summary>
        void SetOptionsButton(int parent)
        {
            m_OptionBtn = new Button();
            m_OptionBtn.Name = "optionsButton";
            m_OptionBtn.BackgroundImageLayout = ImageLayout.Center;
            m_OptionBtn.BackgroundImage = Properties.Resources.Option;
            m_OptionBtn.Click += new EventHandler(optionButton_Click);
            m_OptionBtn.MouseHover += new EventHandler(m_OptionBtn_MouseHover);
            m_OptionBtn.MouseLeave += new EventHandler(m_OptionBtn_MouseLeave);
            RECT mFDparentrect = new RECT();
            int mOpenBtnhandle = GetDlgItem(parent, (int)FileDialogCntrlID.BUTTON_OPEN);
            CustomizedFileDialog.GetWindowRect(mOpenBtnhandle, ref mFDparentrect);
            POINT topleftpoint = new POINT();
            topleftpoint.X = mFDparentrect.Right+12;
            topleftpoint.Y = mFDparentrect.Top;
            CustomizedFileDialog.ScreenToClient(parent, ref topleftpoint);
            System.Drawing.Size mSize = new System.Drawing.Size(23, 23);
            this.SetControl(m_OptionBtn, topleftpoint, mSize);
        }

        /// <summary>
        /// Builds a hidden, bordered yellow label that appears only while the pointer is over the
        /// Options button. It sits 5 pixels left of Open's right edge and 27 pixels below Open's
        /// top, which is 4 pixels under the 23-pixel-high Options button.
        /// </summary>
        void SettooltipforOptionsButton(int parent)
        {
            toolTipLabel = new Label();
            toolTipLabel.AutoSize = true;
            toolTipLabel.Name = "toolTipLabel";
            toolTipLabel.TextAlign = ContentAlignment.MiddleCenter;
            toolTipLabel.BackColor = Color.LightYellow;
            toolTipLabel.BorderStyle= BorderStyle.FixedSingle;
            toolTipLabel.Text = "Options";
            toolTipLabel.Visible = false;
            RECT mFDparentrect = new RECT();
            int mOpenBtnhandle = GetDlgItem(parent, (int)FileDialogCntrlID.BUTTON_OPEN);
            CustomizedFileDialog.GetWindowRect(mOpenBtnhandle, ref mFDparentrect);
            POINT topleftpoint = new POINT();
            topleftpoint.X = mFDparentrect.Right - 5;
            topleftpoint.Y = mFDparentrect.Top + 27;
            CustomizedFileDialog.ScreenToClient(parent, ref topleftpoint);
            System.Drawing.Size mSize = new System.Drawing.Size(45, 13);
            this.SetControl(toolTipLabel, topleftpoint, mSize);
        }

        /// <summary>
        /// Relies on the label having been created, which the load handler does right after adding
        /// the Options button.
        /// </summary>
        void m_OptionBtn_MouseHover(object sender, EventArgs e)
        {
            toolTipLabel.Visible = true;
        }

        void m_OptionBtn_MouseLeave(object sender, EventArgs e)
        {
            toolTipLabel.Visible = false;
        }

        void optionButton_Click(object sender, EventArgs e)
        {
            // Options are refused with an information message unless the component check succeeds.
            bool iscadviewer = GeneralUtility.CheckComponentInstallStatus("CAD Viewers");
            if (!iscadviewer)
            {
                string Message = "Load options are applicable, only if CAD Viewers component is installed.";
                GeneralUI.ActivateInfoMsgWnd(null, m_appInterface.GetApplicationName(), "Options not Applicable", Message);
                return;
            }

            if (this.m_appInterface != null)
            {
                // The interface passed to the constructor must be an Express3DClass at run time;
                // any other implementation makes this cast throw InvalidCastException.
                Express3DClass express3d = (Express3DClass)m_appInterface;
                express3d.ShowCustomSettingsUI("Load", "Load",false);
            }
        }

        void quickViewButton_Click(object sender, EventArgs e)
        {
            // The flag is set before the Open click is fired, so the commit handler, which reads
            // it, treats this open as a quick view.
            m_IsQuickView = true;
            this.FireOpenBtnClick();
        }
        #endregion    
    }
}
