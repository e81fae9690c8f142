using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Reads a file into memory before the shell creates the document that shows it: the shell
    /// sets the owner window, itself, the state and the mode, then calls ProcessFile.
    /// </summary>
    public interface IFileFormatProcessor
    {
        bool ProcessFile();
        Form Owner { get; set; }
        IAppInterface Application { get; set; }
        DOCUMENTSTATE DocumentState { get; set; }
        DOCUMENTMODE DocumentMode { get; set; }
        int ModelNumber { get; set; }
        string ModelName { get; set; }
        void Clear();
    }
}
