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
        public DefaultableBoolean Underline { get; set; }
    }
}
