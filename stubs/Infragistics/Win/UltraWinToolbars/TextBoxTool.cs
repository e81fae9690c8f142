// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.TextBoxTool (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>A tool that holds editable text; the text is shared by its instances.</summary>
    public class TextBoxTool : ToolBase
    {
        private string text = string.Empty;

        public TextBoxTool(string key)
            : base(key)
        {
        }

        public string Text
        {
            get { return RootTool == this ? text : ((TextBoxTool)RootTool).Text; }
            set
            {
                if (RootTool != this)
                {
                    ((TextBoxTool)RootTool).Text = value;
                    return;
                }
                text = value ?? string.Empty;
                SharedProps.OnChanged();
            }
        }

        public Appearance EditAppearance { get; set; }
        public int MaxLength { get; set; }
    }
}
