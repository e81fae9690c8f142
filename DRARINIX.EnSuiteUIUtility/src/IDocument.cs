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
    }
}
