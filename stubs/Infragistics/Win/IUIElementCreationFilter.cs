// Stand-in for Infragistics' Infragistics.Win.IUIElementCreationFilter (commercial WinForms library, served by no registry): lets a control's owner add or change the drawn elements of a control.
namespace Infragistics.Win
{
    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }
}
