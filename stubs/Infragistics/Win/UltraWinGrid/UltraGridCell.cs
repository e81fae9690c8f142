// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridCell (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridCell
    {
        public UltraGridCell(UltraGridRow row, UltraGridColumn column, object value)
        {
            Row = row;
            Column = column;
            Value = value;
        }

        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }
        public object Value { get; private set; }

        public string Text
        {
            get { return Value == null ? string.Empty : Value.ToString(); }
        }
    }
}
