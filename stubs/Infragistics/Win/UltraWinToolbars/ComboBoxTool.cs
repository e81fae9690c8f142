// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ComboBoxTool (commercial WinForms library, served by
// no registry): a drop down of a value list on a toolbar; choosing or typing a value raises the manager's
// ToolValueChanged.
namespace Infragistics.Win.UltraWinToolbars
{
    public class ComboBoxTool : ToolBase
    {
        private ValueList valueList = new ValueList();
        private int selectedIndex = -1;
        private string text = string.Empty;

        public ComboBoxTool(string key)
            : base(key)
        {
        }

        public ValueList ValueList
        {
            get { return valueList; }
            set { valueList = value ?? new ValueList(); }
        }

        public DropDownStyle DropDownStyle { get; set; }

        /// <summary>The chosen item's index (-1 for none); setting it shows that item's text.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                if (value >= 0 && value < valueList.ValueListItems.Count)
                    text = valueList.ValueListItems[value].ToString();
                Changed();
            }
        }

        public object Value
        {
            get { return selectedIndex >= 0 && selectedIndex < valueList.ValueListItems.Count ? valueList.ValueListItems[selectedIndex].DataValue : text; }
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                selectedIndex = valueList.ValueListItems.FindIndex(item => item.ToString() == text);
                Changed();
            }
        }

        private void Changed()
        {
            SharedProps.OnChanged();
            if (ToolbarsManager != null)
                ToolbarsManager.OnToolValueChanged(this);
        }
    }
}
