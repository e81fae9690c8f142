// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ListToolItem (commercial WinForms library, served by no registry): an
// item of a list tool.
namespace Infragistics.Win.UltraWinToolbars
{
    public class ListToolItem
    {
        public ListToolItem(string key, string text, bool isChecked)
        {
            Key = key;
            Text = text;
            Checked = isChecked;
        }

        public string Key { get; private set; }
        public string Text { get; set; }
        public bool Checked { get; set; }
    }
}
