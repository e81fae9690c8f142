using System.Collections;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A document shown from a file: its source, parent, state and the features it hosts.</summary>
    public interface IFormatDocument
    {
        string SourceFileName { get; set; }
        IDocument ParentDocument { get; set; }
        DOCUMENTSTATE DocumentState { get; set; }
        IFeatureUI ActiveFeature { get; set; }
        void SaveFiles(ArrayList selectedFiles, ArrayList templateFiles);
        void ProcessFeature(string assemblyDll, string typeName, ToolBase tool, object[] parameters);
        bool UpdateParentDocument();
        void UpdateActiveFeatureWindow(bool isLive);
        void UpdateDocumentTools();
        IDisplayControlBase GetDisplayControl();
        void FileProperties();
        /// <summary>Saves the document as SelectedFile (of the filter SelectedFileterText, in version SelVersion).</summary>
        bool SaveAs(ref string SelectedFile, string SelVersion = "", string SelectedFileterText = null);
    }
}
