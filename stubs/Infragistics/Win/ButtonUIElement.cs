// Stand-in for Infragistics' Infragistics.Win.ButtonUIElement (commercial WinForms library, served by no registry): a drawn button inside another element; ElementClick is raised by PerformClick.
namespace Infragistics.Win
{
    public class ButtonUIElement : UIElement
    {
        public ButtonUIElement(UIElement parent)
        {
            Parent = parent;
        }

        public string Text { get; set; }

        public event UIElementEventHandler ElementClick;

        public void PerformClick()
        {
            if (ElementClick != null)
                ElementClick(this, new UIElementEventArgs(this));
        }

        public Appearance Appearance { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
    }
}
