using System.IO;

namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class GeneralUtility
    {
        /// <summary>The longest document name a tab or panel caption shows in full.</summary>
        public const int MaxTabNameLength = 8;

        /// <summary>
        /// A caption for a document whose name is too long: the name of its source file without
        /// folder and extension (the document's name when it has no file), cut to MaxTabNameLength
        /// characters and ended with "...".
        /// </summary>
        public static string GetModifiedTabName(string documentName, short documentType, string sourceFileName)
        {
            string name = string.IsNullOrEmpty(sourceFileName) ? documentName : Path.GetFileNameWithoutExtension(sourceFileName);
            if (name == null || name.Length <= MaxTabNameLength)
                return name;
            return name.Substring(0, MaxTabNameLength) + "...";
        }
    }
}
