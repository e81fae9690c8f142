using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace DRARINIX.Documents
{
    /// <summary>
    /// Finds the files of a folder (and its sub folders) whose names match the name patterns
    /// ("*.*", "pump*", "pump" for the names holding it, several split by commas or spaces) and whose extensions match one of the
    /// extension patterns ("dwg", "prt.*", "*"). Each folder's finds are handed on as one batch
    /// through UserFileterFun; setting Stop_Search ends the scan.
    /// </summary>
    public class FileSearch
    {
        private readonly string directory;
        private readonly string[] namePatterns;
        private readonly ArrayList extensions;
        private readonly bool recursive;

        public event UserFilterEvnt UserFileterFun;

        public FileSearch(string directory, string fileNames, ArrayList extensions, bool recursive)
        {
            this.directory = directory;
            this.namePatterns = fileNames.Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
            this.extensions = extensions ?? new ArrayList();
            this.recursive = recursive;
        }

        public bool Stop_Search { get; set; }

        public void ScanFile()
        {
            ScanFolder(directory);
        }

        /// <summary>Whether the extension (no dot) matches the pattern, ignoring case.</summary>
        public bool IsExtensionMatched(string pattern, string extension)
        {
            return IsWildcardMatch(extension, pattern);
        }

        private void ScanFolder(string folder)
        {
            if (Stop_Search)
                return;
            ArrayList found = new ArrayList();
            string[] files;
            string[] folders;
            try
            {
                files = Directory.GetFiles(folder);
                folders = recursive ? Directory.GetDirectories(folder) : new string[0];
            }
            catch (Exception)
            {
                return;
            }
            foreach (string file in files)
            {
                if (IsFileAccepted(Path.GetFileName(file)))
                    found.Add(file);
            }
            if (found.Count > 0 && UserFileterFun != null)
                UserFileterFun(found);
            foreach (string subFolder in folders)
                ScanFolder(subFolder);
        }

        private bool IsFileAccepted(string fileName)
        {
            bool nameMatched = namePatterns.Length == 0;
            foreach (string pattern in namePatterns)
                nameMatched |= IsWildcardMatch(fileName, IsPartOfName(pattern) ? "*" + pattern + "*" : pattern) || (pattern.EndsWith(".*") && IsWildcardMatch(fileName, pattern.Substring(0, pattern.Length - 2)));
            if (!nameMatched)
                return false;
            if (extensions.Count == 0)
                return true;
            foreach (string extension in extensions)
            {
                if (extension == "*" || IsWildcardMatch(fileName, "*." + extension))
                    return true;
            }
            return false;
        }

        /// <summary>A pattern without wildcards is all or part of a name: it finds the names that hold it.</summary>
        private static bool IsPartOfName(string pattern)
        {
            return pattern.IndexOfAny(new char[] { '*', '?' }) < 0;
        }

        private static bool IsWildcardMatch(string text, string pattern)
        {
            string regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(text, regex, RegexOptions.IgnoreCase);
        }
    }
}
