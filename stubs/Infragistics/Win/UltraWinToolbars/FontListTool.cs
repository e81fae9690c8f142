// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.FontListTool (commercial WinForms library, served by
// no registry): a drop down of the installed font families.
using System.Drawing;
using System.Drawing.Text;

namespace Infragistics.Win.UltraWinToolbars
{
    public class FontListTool : ComboBoxTool
    {
        public FontListTool(string key)
            : base(key)
        {
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily family in fonts.Families)
                    ValueList.ValueListItems.Add(family.Name, family.Name);
            }
        }
    }
}
