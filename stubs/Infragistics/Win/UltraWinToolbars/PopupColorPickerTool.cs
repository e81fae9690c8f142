// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.PopupColorPickerTool (commercial WinForms library, served by no registry): a tool
// holding a chosen colour.
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    public class PopupColorPickerTool : ToolBase
    {
        public PopupColorPickerTool(string key)
            : base(key)
        {
        }

        private Color selectedColor;

        /// <summary>Setting it raises the manager's ToolValueChanged.</summary>
        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                selectedColor = value;
                if (ToolbarsManager != null)
                    ToolbarsManager.OnToolValueChanged(this);
            }
        }
        public bool ShowAutomaticColor { get; set; }
        /// <summary>The colour in the tool's image that shows the selected colour.</summary>
        public Color ReplaceableColor { get; set; }
    }
}
