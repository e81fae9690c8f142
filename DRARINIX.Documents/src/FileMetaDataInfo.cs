/*
 * Reads the summary information of an OLE compound file into the SummaryInfo object made by the
 * constructor. Title, subject, author, keywords and comments come from the summary information
 * stream, and the category comes from the document summary information stream when that stream
 * exists. FindFileSummaryInformation opens the file for reading, parses it with NPOI's
 * POIFSFileSystem and copies each property, turning null into an empty string so it never stores
 * null. Any exception ends in false.
 */
using System;
using System.IO;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;

namespace DRARINIX.Documents
{
    /// <summary>
    /// The summary information (title, subject, author, keywords, comments, category) of a file
    /// kept in OLE compound storage, read with NPOI's property set reader.
    /// </summary>
    public class FileMetaDataInfo
    {
        public class FileSummaryInfo
        {
            public string Title = string.Empty;
            public string Subject = string.Empty;
            public string Author = string.Empty;
            public string KeyWords = string.Empty;
            public string Comments = string.Empty;
            public string Category = string.Empty;
        }

        private readonly string fileName;

        public FileMetaDataInfo(string fileName)
        {
            this.fileName = fileName;
            SummaryInfo = new FileSummaryInfo();
        }

        /// <summary>
        /// Each call refills the same object, so a field a later call does not reach keeps its
        /// earlier value. For example, Category stays unchanged when that file lacks the document
        /// summary stream.
        /// </summary>
        public FileSummaryInfo SummaryInfo { get; private set; }

        /// <summary>Reads the file's summary information; false when the file holds none.</summary>
        public bool FindFileSummaryInformation()
        {
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    POIFSFileSystem fileSystem = new POIFSFileSystem(stream);
                    DirectoryNode root = fileSystem.Root;
                    if (!root.HasEntry(SummaryInformation.DEFAULT_STREAM_NAME))
                        return false;
                    // A stream that parses to another property set type fails the cast and lands
                    // in the catch.
                    SummaryInformation summary = (SummaryInformation)PropertySetFactory.Create(root.CreateDocumentInputStream(SummaryInformation.DEFAULT_STREAM_NAME));
                    SummaryInfo.Title = summary.Title ?? string.Empty;
                    SummaryInfo.Subject = summary.Subject ?? string.Empty;
                    SummaryInfo.Author = summary.Author ?? string.Empty;
                    SummaryInfo.KeyWords = summary.Keywords ?? string.Empty;
                    SummaryInfo.Comments = summary.Comments ?? string.Empty;
                    if (root.HasEntry(DocumentSummaryInformation.DEFAULT_STREAM_NAME))
                    {
                        DocumentSummaryInformation document = (DocumentSummaryInformation)PropertySetFactory.Create(root.CreateDocumentInputStream(DocumentSummaryInformation.DEFAULT_STREAM_NAME));
                        SummaryInfo.Category = document.Category ?? string.Empty;
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                // Fields copied before the failure keep their new values.
                return false;
            }
        }
    }
}
