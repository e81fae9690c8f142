/*
 * Unpacks a zip archive into a folder on disk, reading entries in order from one ZipInputStream.
 * The bytes of each file entry are copied in fixed-size chunks into a file under a base folder,
 * and subfolders are created as needed. The method returns true when the archive ends and false as
 * soon as any step throws. Files already written stay on disk.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Windows.Forms;


namespace WelvoZo
{
    /// <summary>
    /// Holds no state, so each UnZipFolder call stands alone.
    /// </summary>
    public class UnZipApi
    {
        public UnZipApi()
        {

        }

        /// <summary>
        /// Any value in nCustCompFlag unpacks into the program folder; none unpacks into a temp
        /// subfolder named after the archive.
        /// </summary>
        public bool UnZipFolder(string zipFilePath, params int[] nCustCompFlag)
        {
            string strFilePath = "";
            using (ZipInputStream s = new ZipInputStream(System.IO.File.OpenRead(zipFilePath)))
            {
                try
                {
                    ZipEntry theEntry;

                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // For an entry named "docs/a.txt" this gives "docs" and "a.txt". A root
                        // entry "a.txt" gives an empty directory, so the file lands directly in
                        // the base folder.
                        string directoryPath = System.IO.Path.GetDirectoryName(theEntry.Name);
                        string fileName = System.IO.Path.GetFileName(theEntry.Name);
                        // Directory-only entries are skipped; folders are created on demand for
                        // the files inside them.
                        if (fileName == string.Empty)
                        {
                            continue;
                        }

                        string basePath = "";
                        if (nCustCompFlag.Length > 0)
                        {
                            basePath = Application.StartupPath;
                            basePath += @"\";
                        }
                        else
                        {
                            basePath = System.IO.Path.GetTempPath();
                            basePath = basePath + "\\" + Path.GetFileNameWithoutExtension(zipFilePath) + "\\";
                        }
                        directoryPath = basePath + directoryPath;

                        if (directoryPath.Length > 0)
                            strFilePath = directoryPath + @"\" + fileName;
                        else
                            return false;

                        // The trailing separator makes the prefix check match whole folder names.
                        // For example, an entry "..\x.txt" under base "C:\App\" resolves to
                        // "C:\x.txt", which does not start with "C:\App\", so the entry is
                        // skipped.
                        string fullBasePath = Path.GetFullPath(basePath);
                        if (!fullBasePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            fullBasePath += Path.DirectorySeparatorChar;
                        // Entries whose resolved path falls outside the base folder are silently
                        // skipped.
                        if (!Path.GetFullPath(strFilePath).StartsWith(fullBasePath, StringComparison.OrdinalIgnoreCase))
                            continue;

                        // Creates the entry's folder and every missing parent, and does nothing
                        // when they already exist.
                        Directory.CreateDirectory(directoryPath);

                        try
                        {
                            using (FileStream streamWriter = File.Create(strFilePath))
                            {
                                try
                                {
                                    // Each pass writes at most 2048 bytes, so a 5000-byte entry
                                    // takes at least three passes.
                                    int size = 2048;
                                    byte[] data = new byte[2048];
                                    while (true)
                                    {
                                        // Reads only the current entry; Read returns 0 at the end
                                        // of that entry, not the archive.
                                        size = s.Read(data, 0, data.Length);
                                        if (size > 0)
                                        {
                                            streamWriter.Write(data, 0, size);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                catch
                                {
                                    // A read or write error stops the whole extraction. The using
                                    // blocks still close both streams.
                                    return false;
                                }
                                finally
                                {
                                    streamWriter.Close();
                                }
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    // Also catches errors from GetNextEntry, such as a corrupt archive. Opening a
                    // missing file throws before this try, so that error reaches the caller.
                    return false;
                }
                finally
                {
                    s.Close();
                }
            }
            // Also reached when the archive has no file entries or all were skipped.
            return true;
        }
    }
}
