namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The renderer of the model compare document in the core profile: it draws a second document's GL data beside the first.</summary>
    public interface ICADModelCompareGL4Operations
    {
        void SetModelCompareDocumentGLRenderTable(ICCEGLDataTable glRenderTable);
    }
}
