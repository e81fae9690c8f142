// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraFontNameEditor (commercial WinForms library, served
// by no registry): a combo editor listing the machine's installed font family names.
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraFontNameEditor : UltraComboEditor
    {
        public UltraFontNameEditor()
        {
            foreach (FontFamily family in FontFamily.Families)
                Items.Add(family.Name, family.Name);
        }

        /// <summary>
        /// Selects the named family; a family that is not installed selects the installed one the
        /// machine's font matching draws for it (e.g. a metric-compatible one for Arial).
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = string.IsNullOrEmpty(value) || Items.Exists(item => item.DisplayText == value) ? value : new FontFamily(value).Name; }
        }

        /// <summary>The appearance of the NullText shown while no font is selected.</summary>
        public Appearance NullTextAppearance { get; set; }
    }
}
