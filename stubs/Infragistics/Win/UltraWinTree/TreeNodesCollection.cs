// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.TreeNodesCollection (commercial WinForms library, served by no
// registry): the nodes of a tree or node, reached by index or key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly TreeNodeCollection inner;
        private readonly UltraTreeNode owner;

        internal TreeNodesCollection(TreeNodeCollection inner, UltraTreeNode owner)
        {
            this.inner = inner;
            this.owner = owner;
        }

        private List<UltraTreeNode> Items
        {
            get
            {
                List<UltraTreeNode> items = new List<UltraTreeNode>();
                foreach (TreeNode node in inner)
                {
                    UltraTreeNode ultraNode = node as UltraTreeNode;
                    if (ultraNode != null)
                        items.Add(ultraNode);
                }
                return items;
            }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public UltraTreeNode this[int index]
        {
            get { return Items[index]; }
        }

        /// <summary>The node with the key; null when there is none.</summary>
        public UltraTreeNode this[string key]
        {
            get { return Items.Find(node => node.Key == key); }
        }

        public bool Exists(string key)
        {
            return this[key] != null;
        }

        public UltraTreeNode Add(string key, string text)
        {
            return Add(new UltraTreeNode(key, text));
        }

        public UltraTreeNode Add(string key)
        {
            return Add(new UltraTreeNode(key, key));
        }

        public UltraTreeNode Add()
        {
            return Add(new UltraTreeNode());
        }

        /// <summary>A key may stand only once in a collection.</summary>
        public UltraTreeNode Add(UltraTreeNode node)
        {
            // Only this collection is searched for the key, while the library rejects a key
            // already used anywhere in the same tree.
            if (!string.IsNullOrEmpty(node.Key) && Exists(node.Key))
                throw new ArgumentException("Key already exists: " + node.Key);
            inner.Add(node);
            if (owner != null)
                owner.UpdateExpansionIndicator();
            return node;
        }

        public void AddRange(UltraTreeNode[] nodes)
        {
            foreach (UltraTreeNode node in nodes)
                Add(node);
        }

        public void Remove(UltraTreeNode node)
        {
            inner.Remove(node);
            if (owner != null)
                owner.UpdateExpansionIndicator();
        }

        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }

        public void Clear()
        {
            inner.Clear();
            if (owner != null)
                owner.UpdateExpansionIndicator();
        }

        public int IndexOf(UltraTreeNode node)
        {
            return Items.IndexOf(node);
        }

        public bool Contains(string key)
        {
            return Exists(key);
        }

        public bool Contains(UltraTreeNode node)
        {
            return Items.Contains(node);
        }

        public NodeEnumerator GetEnumerator()
        {
            return new NodeEnumerator(Items.GetEnumerator());
        }

        IEnumerator<UltraTreeNode> IEnumerable<UltraTreeNode>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
