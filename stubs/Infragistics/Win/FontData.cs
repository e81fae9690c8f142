// Stand-in for Infragistics' Infragistics.Win.FontData (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    /// <summary>Font settings of an appearance; unset values fall back to the control's font.</summary>
    public class FontData
    {
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public DefaultableBoolean Bold { get; set; }

        public string BoldAsString
        {
            get { return Bold.ToString(); }
            set { Bold = (DefaultableBoolean)System.Enum.Parse(typeof(DefaultableBoolean), value, true); }
        }
        public DefaultableBoolean Italic { get; set; }

        public string ItalicAsString
        {
            get { return Italic.ToString(); }
            set { Italic = (DefaultableBoolean)System.Enum.Parse(typeof(DefaultableBoolean), value, true); }
        }
        public DefaultableBoolean Underline { get; set; }

        public string UnderlineAsString
        {
            get { return Underline == DefaultableBoolean.True ? "True" : "False"; }
            set { Underline = value == "True" ? DefaultableBoolean.True : DefaultableBoolean.False; }
        }
    }
}
