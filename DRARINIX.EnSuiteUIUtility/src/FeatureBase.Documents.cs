namespace DRARINIX.EnSuiteUIUtility
{
    public partial class FeatureBase
    {
        /// <summary>Hands a document the feature made (an exported section, a report) to the feature's document to add.</summary>
        protected void AddDocument(IDocument document)
        {
            Document.AddDocument(document);
        }
    }
}
