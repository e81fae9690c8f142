// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.StateButtonTool (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>A button tool that stays checked or unchecked; the state is shared by its instances.</summary>
    public class StateButtonTool : ButtonTool
    {
        private bool isChecked;

        public StateButtonTool(string key)
            : base(key)
        {
        }

        public StateButtonTool(string key, string customizerCaption)
            : base(key)
        {
        }

        public bool Checked
        {
            get { return RootTool == this ? isChecked : ((StateButtonTool)RootTool).Checked; }
            set
            {
                if (RootTool != this)
                {
                    ((StateButtonTool)RootTool).Checked = value;
                    return;
                }
                isChecked = value;
                SharedProps.OnChanged();
            }
        }
    }
}
