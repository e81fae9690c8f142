/*
 * COM-visible contract for a group: children are counted and fetched by index as ITreeNode, and
 * its subtype can be read or set.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [Guid("413222b7-7d61-3185-9e5a-bf2f7d44311d")]
    [ComVisible(true)]
    public interface IGroupItem
    {
        void GetChildCount(ref System.UInt32 NoOfChild_out);
        ITreeNode GetChildAt(System.Int32 Index_in);
        ESDATASUBTYPE GetGroupType();
        void SetGroupType(ESDATASUBTYPE GroupType_in);
        System.String GetName();
    }
}
