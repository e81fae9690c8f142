namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A document the application shell opens, shows and switches between.</summary>
    public interface IDocument
    {
        bool PreProcessDocument();
        bool ShowDocument();
        short GetDocumentType();
        string GetIcon();
        void RefreshDisplay();
        void InitializeDocumentProperties();
        void ClearDocumentProperties();
        void AttachCallBackFunction();
        void DetactCallBackFunction();
        SetDocumentProperties SetProperty { get; }
        StoreDocumentProperties StoreProperty { get; }
        bool ShowInNewTab { get; set; }
        string DocumentName { get; set; }
        bool IsActiveTab { get; set; }
        void CloseDocument();
        /// <summary>Hands a document the feature tools made (a new assembly, an exploded copy) to the main window.</summary>
        void AddDocument(IDocument document);
    }
}
