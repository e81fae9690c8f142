// Stand-in for Infragistics' Infragistics.Win.UIElementBorderStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum UIElementBorderStyle
    {
        Default, None, Solid, InsetSoft, Inset, Raised, Rounded1, RaisedSoft, Etched, Dotted, Dashed, RoundedSoft, Etched3D
    }
}
