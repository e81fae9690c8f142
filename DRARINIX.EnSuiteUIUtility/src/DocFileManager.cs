using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The ES3D project file: a zip archive of the project folder (Startup.xml, Schema.xml,
    /// the object folders and attachments), unpacked into a working folder while open.
    /// </summary>
    public static class DocFileManager
    {
        /// <summary>Unpacks projectFile into folderPath; baseFolderPath is set to that folder.</summary>
        public static void DissectProject(string projectFile, string folderPath, ref string baseFolderPath)
        {
            Directory.CreateDirectory(folderPath);
            new FastZip().ExtractZip(projectFile, folderPath, null);
            baseFolderPath = folderPath;
        }

        /// <summary>Packs the project folder folderPath into projectFile, replacing it.</summary>
        public static void SaveAsProjectFile(string projectFile, string folderPath)
        {
            string temporaryFile = projectFile + ".tmp";
            new FastZip().CreateZip(temporaryFile, folderPath, true, null);
            if (File.Exists(projectFile))
                File.Delete(projectFile);
            File.Move(temporaryFile, projectFile);
        }
    }
}
