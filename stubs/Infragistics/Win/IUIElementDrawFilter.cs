// Stand-in for Infragistics' Infragistics.Win.IUIElementDrawFilter (commercial WinForms library, served by no
// registry): a control's custom drawing hook, which the stand-in controls keep but do not call.
namespace Infragistics.Win
{
    public interface IUIElementDrawFilter
    {
    }
}
