// Stand-in for Infragistics' Infragistics.Win.CheckEditor (commercial WinForms library, served by no registry): a check box cell
// editor; setting CheckState raises the before (cancelable) and after events.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class CheckEditor : EmbeddableEditorBase
    {
        public delegate void BeforeCheckStateChangedHandler(object sender, CancelEventArgs e);
        public delegate void AfterCheckStateChangedHandler(object sender, EventArgs e);

        private CheckState checkState;

        public event BeforeCheckStateChangedHandler BeforeCheckStateChanged;
        public event AfterCheckStateChangedHandler AfterCheckStateChanged;

        public string Text { get; set; }
        public object Tag { get; set; }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value)
                    return;
                if (BeforeCheckStateChanged != null)
                {
                    CancelEventArgs e = new CancelEventArgs();
                    BeforeCheckStateChanged(this, e);
                    if (e.Cancel)
                        return;
                }
                checkState = value;
                if (AfterCheckStateChanged != null)
                    AfterCheckStateChanged(this, EventArgs.Empty);
            }
        }
    }
}
