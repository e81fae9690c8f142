// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.NodeEnumerator (commercial WinForms library, served by no registry):
// walks a node collection.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
    public class NodeEnumerator : IEnumerator<UltraTreeNode>
    {
        private readonly IEnumerator<UltraTreeNode> inner;

        internal NodeEnumerator(IEnumerator<UltraTreeNode> inner)
        {
            this.inner = inner;
        }

        public UltraTreeNode Current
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
            inner.Reset();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
