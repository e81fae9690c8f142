using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The application shell (the MDI main window) as documents and features see it: it creates,
    /// adds and activates documents, and holds the ribbon and the application details.
    /// </summary>
    public interface IAppInterface
    {
        string GetApplicationName();
        string GetApplicationVersion();
        string GetApplicationBuildDate();
        string GetApplicationHelpUrlPath();
        ApplicationCategory GetApplicationCategory();
        GeneralSettings.LicenseType GetApplicationLicensing();
        APPLICATIONINVOCATION AppInvokationMethod { get; }
        bool IsFullScreenMode { get; }
        UltraToolbarsManager ApplicationMenu { get; }
        /// <summary>Whether a LAN licence is used offline.</summary>
        bool GetWorkOfflineStatus();
        /// <summary>The licensee's key strings for the translators; false when there are none.</summary>
        bool GetKeyStrings(ref string[] keyStrings);

        IDocument CreateDocument(IFileFormatProcessor fileFormat);
        IDocument CreateDocument(short docType, object parameters);
        IDocument CreateDocument(short docType, string fileName, DOCUMENTSTATE docState);
        void AddDocument(IDocument document);
        void SetActiveDocument(IDocument document);
        ArrayList GetDocumentsList();
        bool IsDocumentOpened(string fileName, ArrayList openedDocuments);
        void ViewFile(string[] fileNames, bool quickView, ArrayList accessList);
        ArrayList FilterSearchFileList(ArrayList files);
        string ShowPreviewPane();

        void InfrastructureItemsToolClick(object sender, ToolClickEventArgs e);
        ImageList GetInfrastructureImageList();
        ImageList GetAppDocsImageList();
        Image GetAppImageFromResource(string imageName);
    }
}
