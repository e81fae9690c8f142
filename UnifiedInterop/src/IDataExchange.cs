/*
 * COM interface whose two methods create a child node or a file node under a parent, taking names
 * as sbyte pointers and filling a ref bool flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    [Guid("484220c6-387e-32fd-971c-20e5eb5b5ca0")]
    public interface IDataExchange
    {
        unsafe ITreeNode CreateNewNode(ITreeNode ParentNode_in, NODETYPE NodeType, sbyte* NodeName, ref bool IsProcessed);
        unsafe ITreeNode CreateNewFileNode(ITreeNode ParentNode_in, sbyte* NodeName, sbyte* VariantName, ref bool IsProcessed);
    }
}
