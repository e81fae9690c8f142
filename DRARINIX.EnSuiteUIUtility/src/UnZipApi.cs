using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Extracts single entries of a zip archive into the temporary folder.</summary>
    public class UnZipApi
    {
        /// <summary>
        /// Extracts the entry named entryPath ("sub/f.txt") of zipFilePath into a folder named after
        /// the archive under the temporary folder. entryPath then holds the extracted file's path,
        /// or null when the archive has no such entry.
        /// </summary>
        public void UnZipSeletedFile(string zipFilePath, ref string entryPath)
        {
            string wanted = entryPath.Replace('\\', '/');
            string folder = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(zipFilePath));
            entryPath = null;
            using (ZipFile zip = new ZipFile(File.OpenRead(zipFilePath)))
            {
                ZipEntry entry = zip.GetEntry(wanted);
                if (entry == null || !entry.IsFile)
                    return;
                string target = Path.GetFullPath(Path.Combine(folder, wanted.Replace('/', Path.DirectorySeparatorChar)));
                // An entry that would land outside the extraction folder (through "..") is refused.
                if (!target.StartsWith(Path.GetFullPath(folder) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    return;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (Stream input = zip.GetInputStream(entry))
                using (FileStream output = File.Create(target))
                {
                    input.CopyTo(output);
                }
                entryPath = target;
            }
        }
    }
}
