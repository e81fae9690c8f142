// Stand-in for Infragistics' Infragistics.Win.EmbeddableTextBoxWithButtons (commercial WinForms library, served by no
// registry): the editor a drop-down button belongs to; its Value is the owning text editor's value.
namespace Infragistics.Win
{
    public class EmbeddableTextBoxWithButtons
    {
        private object value;

        internal UltraWinEditors.UltraTextEditor Owner { get; set; }

        public object Tag { get; set; }

        public object Value
        {
            get { return Owner != null ? Owner.Value : value; }
            set
            {
                this.value = value;
                if (Owner != null)
                    Owner.Value = value;
            }
        }
    }
}
