// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.NumericType (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType
    {
        Integer, Double, Decimal
    }
}
