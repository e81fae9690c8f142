namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A document that shows web pages: the shell asks it whether a page goes into the recent pages.</summary>
    public interface IWebDocument
    {
        bool CheckForSaveInRecentPages(string sURL);
        void OpenURL(string path, string titleName);
        bool ShowNavigateRibbonGroup { get; }
    }
}
