/*
 * Downloads the URL given at construction into the local file path, and reports success or failure
 * as an enum value instead of throwing.
 */
using System;
using System.IO;
using System.Net;

namespace CydaLin
{
    /// <summary>Downloads one file over HTTP to a local path.</summary>
    internal class DownloaderHTTP
    {
        private string m_strLocalFile;
        private string m_strURL;

        public DownloaderHTTP(string strLocalFile, string strURL)
        {
            m_strLocalFile = strLocalFile;
            m_strURL = strURL;
        }

        public UPDATE_MESSAGE_NEW StartDownload()
        {
            try
            {
                // Creates any missing parent folders first, because the download cannot write into
                // a directory that does not exist.
                Directory.CreateDirectory(Path.GetDirectoryName(m_strLocalFile));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(m_strURL, m_strLocalFile);
                }
                return UPDATE_MESSAGE_NEW.UPDATE_DOWNLOAD_OVER;
            }
            catch (Exception)
            {
                // Any exception, from creating the folder or from downloading, becomes this
                // failure value.
                return UPDATE_MESSAGE_NEW.UPDATE_DOWNLOAD_FAILED;
            }
        }
    }
}
