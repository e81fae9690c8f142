/*
 * Outcome codes that DownloaderHTTP.StartDownload returns.
 */
namespace CydaLin
{
    internal enum UPDATE_MESSAGE_NEW
    {
        UPDATE_DOWNLOAD_OVER,
        UPDATE_DOWNLOAD_FAILED
    }
}
