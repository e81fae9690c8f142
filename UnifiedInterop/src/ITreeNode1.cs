/*
 * COM-visible companion to ITreeNode that gives a node's unique reference and identifier as
 * strings.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [Guid("2A4A442B-CF5F-423d-8D0B-02755D68E033")]
    [ComVisible(true)]
    public interface ITreeNode1
    {
        string GetUniqueRef();
        string GetNodeId();
    } ;
}
