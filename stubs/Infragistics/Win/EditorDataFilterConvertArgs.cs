// Stand-in for Infragistics' Infragistics.Win.EditorDataFilterConvertArgs (commercial WinForms library, served by no registry): the value an editor data filter converts.
namespace Infragistics.Win
{
    public class EditorDataFilterConvertArgs
    {
        public object Value { get; set; }
        public bool Handled { get; set; }
        public bool IsValid { get; set; }
    }
}
