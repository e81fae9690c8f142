// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolEnumerator (commercial WinForms library, served by no registry):
// walks a tools collection.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
    public class ToolEnumerator : IEnumerator<ToolBase>
    {
        private List<ToolBase>.Enumerator inner;

        internal ToolEnumerator(List<ToolBase>.Enumerator inner)
        {
            this.inner = inner;
        }

        public ToolBase Current
        {
            get { return inner.Current; }
        }

        object IEnumerator.Current
        {
            get { return inner.Current; }
        }

        public bool MoveNext()
        {
            return inner.MoveNext();
        }

        public void Reset()
        {
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
