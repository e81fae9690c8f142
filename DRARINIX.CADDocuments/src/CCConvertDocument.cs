using System;
using System.IO;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    /// <summary>The CAD documents' log of conversion failures (display lists that could not be built).</summary>
    static class CCConvertDocument
    {
        /// <summary>Appends the message, with the time, to CADDocuments.log in the user's application data.</summary>
        public static void WriteLogFile(string message)
        {
            File.AppendAllText(GeneralUtility.GetApplicationDataPath(null, "CADDocuments.log"),
                DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
        }
    }
}
