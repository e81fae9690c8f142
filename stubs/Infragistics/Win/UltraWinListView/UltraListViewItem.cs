// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewItem (commercial WinForms library, served by no registry): an entry
// of a list view; its text is its Value.
using System;

namespace Infragistics.Win.UltraWinListView
{
    public partial class UltraListViewItem : IDisposable
    {
        private Appearance appearance;

        public string Key { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }

        public string Text
        {
            get { return Value == null ? string.Empty : Value.ToString(); }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        public override string ToString()
        {
            return Text;
        }

        public void Dispose()
        {
        }
    }
}
