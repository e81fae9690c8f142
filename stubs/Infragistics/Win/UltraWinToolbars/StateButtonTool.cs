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

        /// <summary>Set from code, a change raises the manager's ToolClick for the tool, as a click does.</summary>
        public bool Checked
        {
            get { return RootTool == this ? isChecked : ((StateButtonTool)RootTool).Checked; }
            set
            {
                bool changed = Checked != value;
                InitializeChecked(value);
                if (changed && ToolbarsManager != null)
                    ToolbarsManager.OnToolClick(this);
            }
        }

        /// <summary>Sets the state without raising ToolClick.</summary>
        public void InitializeChecked(bool value)
        {
            if (RootTool != this)
            {
                ((StateButtonTool)RootTool).InitializeChecked(value);
                return;
            }
            isChecked = value;
            SharedProps.OnChanged();
        }
    }
}
