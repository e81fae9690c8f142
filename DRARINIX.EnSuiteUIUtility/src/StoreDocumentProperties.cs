namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Remembers a document's current in-memory properties before another document becomes active.</summary>
    public delegate void StoreDocumentProperties();
}
