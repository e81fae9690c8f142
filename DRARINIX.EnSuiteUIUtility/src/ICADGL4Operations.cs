namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The renderer of a core-profile (GL4) display: it builds the document's GL data from its model-tree nodes.</summary>
    public interface ICADGL4Operations
    {
        ICCEGLDataTable DocumentGLRenderTable { get; }
        void AppendGLData(ITreeItem parentNode, ITreeItem node);
        void ProcessBufferData(ITreeItem node, ICCEUniformIndex uniformIndex);
    }
}
