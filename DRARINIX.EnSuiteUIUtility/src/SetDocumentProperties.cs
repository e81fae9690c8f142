namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Makes a document's stored properties (partition, tolerance, units) current again.</summary>
    public delegate void SetDocumentProperties();
}
