using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Base of the file-format processors: the input file, what the extension filter list says
    /// about it, the opening mode, and the shell and window that own the documents it makes.
    /// </summary>
    public class FileFormatBase
    {
        /// <summary>The configuration (model) to open: -1 none chosen yet, -2 choice cancelled.</summary>
        public int modelNumber = -1;
        public string modelName = "";

        public FileFormatBase(string file)
        {
            InputFile = file;
            FileInformation = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(file, FileInformation);
            DocumentMode = DOCUMENTMODE.MODELMODE;
        }

        public string InputFile { get; set; }

        public FILEINFO FileInformation { get; set; }

        public DOCUMENTMODE DocumentMode { get; set; }

        /// <summary>The application shell, for messages and the open documents.</summary>
        public IAppInterface Application { get; set; }

        /// <summary>The window that owns progress and message boxes.</summary>
        public Form Owner { get; set; }

        public DOCUMENTSTATE DocumentState { get; set; }

        public int ModelNumber
        {
            get { return modelNumber; }
            set { modelNumber = value; }
        }

        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        public void Clear()
        {
            FileInformation = new FILEINFO();
        }
    }
}
