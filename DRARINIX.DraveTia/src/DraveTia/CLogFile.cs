using System;
using System.IO;

namespace DRARINIX.DraveTia
{
    /// <summary>
    /// The translation log: a text file beside the output file (its name plus ".log") that tells
    /// which application wrote it, the input and output files and the messages of the run.
    /// Nothing is written before InitLogFile or after UninitLogFile.
    /// </summary>
    public class CLogFile
    {
        const int LineWidth = 80;

        string m_strLogFileName;

        /// <summary>
        /// Starts a new log for the output file gstrOutputFileName with the application's name and
        /// version as title. Returns false when the log file can't be written.
        /// </summary>
        public bool InitLogFile(string gstrOutputFileName, string gstrAppName, string gstrAppVersion)
        {
            m_strLogFileName = gstrOutputFileName + ".log";
            try
            {
                File.WriteAllText(m_strLogFileName, string.Empty);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                m_strLogFileName = null;
                return false;
            }
            SetText(gstrAppName + " " + gstrAppVersion, TEXT_ALIGNMENT.ALIGN_CENTER, true);
            SetText(DateTime.Now.ToString(), TEXT_ALIGNMENT.ALIGN_LEFT, false);
            return true;
        }

        /// <summary>
        /// Logs the input (nIOType 1) or output (2) file with its size; gstrDetails, when given,
        /// follows on the same line.
        /// </summary>
        public void SetIODetails(int nIOType, string gstrFileName, string gstrDetails)
        {
            string strText = (nIOType == 1 ? "Input file: " : "Output file: ") + gstrFileName;
            if (File.Exists(gstrFileName))
                strText += " (" + new FileInfo(gstrFileName).Length + " bytes)";
            if (!string.IsNullOrEmpty(gstrDetails))
                strText += " " + gstrDetails;
            SetText(strText, TEXT_ALIGNMENT.ALIGN_LEFT, false);
        }

        /// <summary>
        /// Writes one line, aligned within the line width, and a line of dashes under it when
        /// bUnderline is set.
        /// </summary>
        public void SetText(string gstrText, TEXT_ALIGNMENT eAlignment, bool bUnderline)
        {
            if (m_strLogFileName == null)
                return;
            int nPad = Math.Max(0, LineWidth - gstrText.Length);
            if (eAlignment == TEXT_ALIGNMENT.ALIGN_CENTER)
                gstrText = gstrText.PadLeft(gstrText.Length + nPad / 2);
            else if (eAlignment == TEXT_ALIGNMENT.ALIGN_RIGHT)
                gstrText = gstrText.PadLeft(LineWidth);
            string strLines = gstrText + Environment.NewLine;
            if (bUnderline)
                strLines += new string('-', LineWidth) + Environment.NewLine;
            File.AppendAllText(m_strLogFileName, strLines);
        }

        /// <summary>Ends the log; later messages are not written.</summary>
        public void UninitLogFile()
        {
            SetText("End of log", TEXT_ALIGNMENT.ALIGN_LEFT, false);
            m_strLogFileName = null;
        }
    }
}
